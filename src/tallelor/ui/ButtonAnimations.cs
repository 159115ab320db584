/*
 * Animates a pressable button and reports presses to a receiver object. Awake records the starting
 * scale, then either hides the button at zero scale or plays its in-sound and applies the initial
 * up or down state. AnimateIn scales back to startScale with LeanTween and re-enables the
 * BoxCollider after tweenTime. AnimateOut disables the collider, locks the button, plays the
 * out-sound and can destroy it after tweenTime. Plain buttons call the receiver on ButtonUp, while
 * radio buttons call it on ButtonDown and put their connected buttons back in the up state.
 */
using System;
using System.Collections;
using UnityEngine;

namespace tallelor.ui
{
	public class ButtonAnimations : MonoBehaviour
	{
		public enum ButtonState
		{
			Up,
			Down
		}

		public enum ButtonType
		{
			Button,
			RadioButton
		}

		public ParticleSystem buttonParticle;

		public string buttonAudio;

		public string buttonInAudio;

		public string buttonOutAudio;

		public ButtonAnimations.ButtonState state;

		public ButtonAnimations.ButtonType buttonType;

		private Transform thisTransform;

		public Vector3 startScale;

        public float tweenTime = 0.5f;

        public float animateOutDelayTime = 0.2f;

		public bool animateOutWhenDone;

		public bool startAnimatedOut;

		/// <summary>
		/// Optional object shown while the button is down and hidden in the up state and during
		/// AnimateOut.
		/// </summary>
		public GameObject looper;

		public Sprite[] icon;

		private Vector2[] startIconScale;

		public GameObject receiver;

		public string methodToInvoke;

		public Sprite buttonBGSprite;

		public bool destroyOnOut = true;

		public int iconScaleValue = 23;

		public ButtonAnimations[] connectedRadioButtons;

		/// <summary>
		/// While locked, ButtonDown, ButtonUp and InvokeMethodOnReceiver do nothing; AnimateIn and
		/// Unlock clear the lock.
		/// </summary>
		private bool locked;

		private void Awake()
		{
			this.startIconScale = new Vector2[this.icon.Length + 1];
			this.thisTransform = base.transform;
			this.startScale = this.thisTransform.localScale;
			int iconCount = 0;
			foreach (Sprite iconSprite in this.icon)
			{
				if (iconSprite != null)
				{
					iconCount++;
				}
			}
			if (this.startAnimatedOut)
			{
				this.thisTransform.localScale = new Vector3(0f, 0f, 0f);
			}
			else
			{
				this.PlayInAudio();
				this.CheckStartState();
			}
		}

		public void Lock()
		{
			this.locked = true;
		}

		public void Unlock()
		{
			this.locked = false;
		}

		/// <summary>
		/// Requires a BoxCollider on this object; disabling it stops the button from receiving
		/// raycast hits.
		/// </summary>
		public void EnableButton(bool buttonEnabled)
		{
			base.gameObject.GetComponent<BoxCollider>().enabled = buttonEnabled;
		}

		public void CheckStartState()
		{
			if (this.state == ButtonAnimations.ButtonState.Up)
			{
				this.UpState();
				return;
			}
			this.DownState();
		}

		public void UpState()
		{
			int iconCount = 0;
			foreach (Sprite iconSprite in this.icon)
			{
				if (iconSprite != null)
				{
					iconCount++;
				}
			}
			if (this.looper != null)
			{
				this.looper.SetActive(false);
			}
            
            this.state = ButtonAnimations.ButtonState.Up;
		}

		public void DownState()
		{
			if (this.looper != null)
			{
				this.looper.SetActive(true);
			}
			this.state = ButtonAnimations.ButtonState.Down;
		}

		public void DelayInAnimation(float delay)
		{
            base.StartCoroutine(AnimateIn(delay));
		}

		public void DelayOutAnimation(float delay)
		{
            base.StartCoroutine(AnimateOut(delay));
		}

		/// <summary>
		/// Disables the collider at once so the button cannot be pressed during the delay, then
		/// runs the immediate AnimateOut.
		/// </summary>
		public IEnumerator AnimateOut(float delay)
		{
            this.EnableButton(false);
			yield return new WaitForSeconds(delay);
			this.AnimateOut();
		}

		public IEnumerator AnimateIn(float delay)
		{
			yield return new WaitForSeconds(delay);
			this.AnimateIn();
		}

		public void AnimateIn()
		{
			if (this.state == ButtonAnimations.ButtonState.Down && this.looper != null)
			{
				this.looper.SetActive(true);
			}
			this.PlayInAudio();
			this.Unlock();
			LeanTween.scale(base.gameObject, this.startScale, this.tweenTime);
            // Invoke looks the method up by name, so renaming FinishedAnimatingIn stops the
            // collider being re-enabled.
            base.Invoke("FinishedAnimatingIn", this.tweenTime);
		}

		public void FinishedAnimatingIn()
		{
            this.EnableButton(true);
		}

		public void AnimateOut()
		{
            this.EnableButton(false);
			this.Lock();
			if (this.looper != null)
			{
				this.looper.SetActive(false);
			}
			if (this.destroyOnOut)
			{
                // The delayed Destroy keeps the object alive for tweenTime after the out-sound
                // starts.
                UnityEngine.Object.Destroy(base.gameObject, tweenTime);
			}
			this.PlayOutAudio();
		}

		private void PlayInAudio()
		{
			MasterAudio.PlaySound(this.buttonInAudio);
		}

		private void PlayOutAudio()
		{
			MasterAudio.PlaySound(this.buttonOutAudio);
		}

		public void DeActivateAllConnectedRadioButtons()
		{
			foreach (ButtonAnimations radioButton in this.connectedRadioButtons)
			{
				radioButton.UpState();
			}
		}

		public void StartFX()
		{
			if (this.buttonParticle != null)
			{
				this.buttonParticle.transform.position = this.thisTransform.position;
				this.buttonParticle.Play();
			}
		}

		public void InvokeMethodOnReceiver()
		{
			if (this.receiver == null || this.IsLocked())
			{
				return;
			}
			// SendMessage passes 0 as the argument; the target method must exist on the receiver,
			// or Unity logs an error.
			this.receiver.SendMessage(this.methodToInvoke, 0f);
			if (this.animateOutWhenDone)
			{
				// Locking at once drops presses during the delay, for example the default 0.2
				// seconds before AnimateOut runs.
				this.Lock();
				base.Invoke("AnimateOut", this.animateOutDelayTime);
			}
		}

		public bool IsLocked()
		{
			return this.locked;
		}

		/// <summary>
		/// For a radio button that is already down, repeated presses are ignored until ButtonUp
		/// resets the state.
		/// </summary>
		public void ButtonDown()
		{
			if (!this.IsLocked() && this.state != ButtonAnimations.ButtonState.Down)
			{
				this.DownState();
				this.StartFX();
				if (this.buttonType == ButtonAnimations.ButtonType.RadioButton)
				{
					this.InvokeMethodOnReceiver();
					this.DeActivateAllConnectedRadioButtons();
				}
				this.state = ButtonAnimations.ButtonState.Down;
			}
		}

		public void ButtonUp()
		{
			if (!this.IsLocked() && this.state != ButtonAnimations.ButtonState.Up)
			{
				// A radio button only resets its state field here, so its looper stays on and the
				// receiver is not called again until the next press.
				if (this.buttonType != ButtonAnimations.ButtonType.RadioButton)
				{
					this.UpState();
					this.InvokeMethodOnReceiver();
				}
				this.state = ButtonAnimations.ButtonState.Up;
			}
		}
	}
}
