/*
 * Turns the movement phases of a sibling InputObject_Movement into button behaviour. Awake
 * registers this component with the movement component, which then calls NewInputPhase on each
 * phase change. DetermineBehaviour routes Down, Up and Drag to handlers that play GUIElement
 * animations on the back plate, icon and overlay and may send one configured message. With
 * oneShot, the first Up marks the button pushed and disables the EventTrigger, and later presses
 * are ignored until Update resets it after timetoReset seconds when resetOnTime is set. The Create
 * and Remove methods add or delete child elements built from a Resources prefab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InputObject_Movement), typeof(GUIElement))]

[Serializable]
public class InputObject_Selection : MonoBehaviour
{
	[Serializable]
	public class ButtonElementEvents
	{
		public enum PerformAction
		{
			No,
			Yes
		}

		public InputObject_Selection.ButtonElementEvents.PerformAction animateOnDown;

		public InputObject_Selection.ButtonElementEvents.PerformAction animateOnUp;
	}

	[Serializable]
	public class ButtonElements
	{
		public InputObject_Selection.ButtonElementEvents events;

		public GameObject container;

		public GUIElement guianimator;
	}

	public enum AnimState
	{
		Inactive,
		Active
	}

	/// <summary>
	/// After Awake, backPlate always refers to this object and its GUIElement; icon and overlay are
	/// filled in only by CreateIcon and CreateOverlay.
	/// </summary>
	[HideInInspector]
	public InputObject_Selection.ButtonElements backPlate;

	[HideInInspector]
	public InputObject_Selection.ButtonElements icon;

	[HideInInspector]
	public InputObject_Selection.ButtonElements overlay;

	[HideInInspector]
	public Text label;

	public bool oneShot = true;

	public bool resetOnTime = true;

	public float timetoReset = 2f;

	private InputObject_Movement movement;

	private InputObject_Movement.InputPhase phase;

	private Transform thisTransform;

	private GUIElement guielement;

	private Vector3 originalScale;

	private ParticleSystem hitPFX;

	private GameObject messageObject;

	private string methodToInvoke;

	private InputObject_Movement.InputPhase messagePhase;

	private bool message;

	[HideInInspector]
	public InputObject_Selection.AnimState animState;

	private float resetTime;

	private bool buttonPushed;

	private EventTrigger eventTrigger;

	/// <summary>
	/// Finds or adds the back plate's GUIElement here, so later handlers can call it without a null
	/// check.
	/// </summary>
	private void Awake()
	{
		this.movement = base.gameObject.GetComponent<InputObject_Movement>();
		this.backPlate.guianimator = base.GetComponent<GUIElement>();
		if (this.backPlate.guianimator == null)
		{
			this.backPlate.guianimator = base.gameObject.AddComponent<GUIElement>();
		}
		this.eventTrigger = base.GetComponent<EventTrigger>();
		this.backPlate.container = base.gameObject;
		// Without this registration, the movement component never forwards phases here.
		this.movement.RegisterSelectionComponent(this);
		this.thisTransform = base.transform;
		this.originalScale = this.thisTransform.localScale;
	}

	private void SetNewAnimState(InputObject_Selection.AnimState newState)
	{
		this.animState = newState;
	}

	public void NewInputPhase(InputObject_Movement.InputPhase newPhase)
	{
		this.phase = newPhase;
		this.DetermineBehaviour();
	}

	/// <summary>
	/// With oneShot, a press after the button was pushed is ignored until ResetButton runs.
	/// </summary>
	private void OnDown()
	{
		if (this.oneShot && this.buttonPushed)
		{
			return;
		}
		if (this.backPlate.events.animateOnDown == InputObject_Selection.ButtonElementEvents.PerformAction.Yes)
		{
			this.backPlate.guianimator.AnimateOnDown();
		}
		// The icon and overlay animators are null-checked because they exist only after CreateIcon
		// or CreateOverlay; once destroyed by RemoveIcon or RemoveOverlay, they compare equal to
		// null under Unity's overloaded equality and are skipped.
		if (this.icon.guianimator != null && this.icon.events.animateOnDown == InputObject_Selection.ButtonElementEvents.PerformAction.Yes)
		{
			this.icon.guianimator.AnimateOnDown();
		}
		if (this.overlay.guianimator != null && this.overlay.events.animateOnDown == InputObject_Selection.ButtonElementEvents.PerformAction.Yes)
		{
			this.overlay.guianimator.AnimateOnDown();
		}
		this.CheckMessage(InputObject_Movement.InputPhase.Down);
	}

	private void CreateDownPFX()
	{
        this.backPlate.guianimator.AnimateOnDown();
	}

	private void AnimationComplete()
	{
        this.SetNewAnimState(AnimState.Inactive);
	}

	/// <summary>
	/// The first Up of a oneShot button still animates and sends its message; only later presses
	/// are dropped. For example, in Down, Up, Down, Up within timetoReset, only the first pair runs
	/// the handlers.
	/// </summary>
	private void OnUp()
	{
		if (this.oneShot && this.buttonPushed)
		{
			return;
		}
		if (this.oneShot && !this.buttonPushed)
		{
			this.ButtonPushed();
		}
		if (this.backPlate.events.animateOnUp == InputObject_Selection.ButtonElementEvents.PerformAction.Yes)
		{
			this.backPlate.guianimator.AnimateOnUp();
		}
		if (this.icon.guianimator != null && this.icon.events.animateOnUp == InputObject_Selection.ButtonElementEvents.PerformAction.Yes)
		{
			this.icon.guianimator.AnimateOnUp();
		}
		if (this.overlay.guianimator != null && this.overlay.events.animateOnUp == InputObject_Selection.ButtonElementEvents.PerformAction.Yes)
		{
			this.overlay.guianimator.AnimateOnUp();
		}
		this.CheckMessage(InputObject_Movement.InputPhase.Up);
	}

	private void ButtonPushed()
	{
		if (!this.oneShot || this.buttonPushed)
		{
			return;
		}
		this.resetTime = 0f;
		this.buttonPushed = true;
		// Turning off the EventTrigger stops its UI callbacks while the button is pushed;
		// ResetButton turns it back on.
		this.eventTrigger.enabled = false;
	}

	/// <summary>
	/// Drag is not gated by oneShot, so a drag message still fires while the button is pushed.
	/// </summary>
	private void OnDrag()
	{
		this.CheckMessage(InputObject_Movement.InputPhase.Drag);
	}

	/// <summary>
	/// RequireReceiver makes Unity log an error when no component on messageObject has the named
	/// method.
	/// </summary>
	private void CheckMessage(InputObject_Movement.InputPhase p)
	{
		if (this.message && p == this.messagePhase)
		{
			this.messageObject.SendMessage(this.methodToInvoke, base.gameObject, SendMessageOptions.RequireReceiver);
		}
	}

	/// <summary>
	/// Only one message is stored, so a later call replaces the phase, method and target.
	/// </summary>
	public void SetMessageOnPhase(InputObject_Movement.InputPhase onPhase, string method, GameObject obj)
	{
		this.messagePhase = onPhase;
		this.methodToInvoke = method;
		this.messageObject = obj;
		this.message = true;
	}

	private void DetermineBehaviour()
	{
		switch (this.phase)
		{
		case InputObject_Movement.InputPhase.None:
			return;
		case InputObject_Movement.InputPhase.Down:
			this.OnDown();
			return;
		case InputObject_Movement.InputPhase.Up:
			this.OnUp();
			return;
		case InputObject_Movement.InputPhase.Drag:
			this.OnDrag();
			return;
		default:
			return;
		}
	}

	public void RemoveIcon()
	{
		UnityEngine.Object.DestroyImmediate(this.icon.container);
	}

	public void RemoveOverlay()
	{
		UnityEngine.Object.DestroyImmediate(this.overlay.container);
	}

	public void CreateOverlay()
	{
		GameObject element = this.NewEmptyElement();
		element.name = "Overlay";
		RectTransform elementRect = element.GetComponent<RectTransform>();
		elementRect.sizeDelta = base.gameObject.GetComponent<RectTransform>().sizeDelta;
		this.overlay.container = element;
		this.overlay.guianimator = element.AddComponent<GUIElement>();
		// The last sibling draws above the children already present on a UI canvas, so the overlay
		// covers them.
		elementRect.SetAsLastSibling();
	}

	/// <summary>
	/// Setting transform.parent keeps the world scale, so localScale is reset to one afterwards,
	/// and a zero anchoredPosition places the element at its anchor.
	/// </summary>
	private GameObject NewEmptyElement()
	{
		GameObject element = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("buttonelements/p_ui_emptyelement"));
		element.transform.parent = base.gameObject.transform;
		element.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		element.transform.localScale = Vector3.one;
		return element;
	}

	public void CreateIcon()
	{
		GameObject element = this.NewEmptyElement();
		element.name = "Icon";
		this.icon.container = element;
		this.icon.guianimator = element.AddComponent<GUIElement>();
		// The first sibling draws behind the other children, so the icon sits under the back
		// plate's other elements.
		element.GetComponent<RectTransform>().SetAsFirstSibling();
	}

	public void CreateLabel()
	{
		GameObject element = this.NewEmptyElement();
		element.name = "Label";
		// A GameObject can hold only one Graphic. DestroyImmediate removes the Image now, whereas
		// Destroy would wait until frame end and the Text could not be added.
		UnityEngine.Object.DestroyImmediate(element.GetComponent<Image>());
		this.label = element.AddComponent<Text>();
	}

	private void ResetButton()
	{
		this.buttonPushed = false;
		this.resetTime = 0f;
		this.eventTrigger.enabled = true;
	}

	/// <summary>
	/// Counts seconds since the push; with timetoReset 2, the button resets on the first frame
	/// where the total passes 2. If resetOnTime is false, nothing here calls ResetButton.
	/// </summary>
	private void Update()
	{
		if (this.resetOnTime && this.buttonPushed)
		{
			this.resetTime += 1f * Time.deltaTime;
			if (this.resetTime > this.timetoReset)
			{
				this.ResetButton();
			}
		}
	}

	public void RemoveLabel()
	{
		UnityEngine.Object.DestroyImmediate(this.label.gameObject);
	}
}
