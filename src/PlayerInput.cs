/*
 * Runs a mouse-driven press, drag and release state machine as a lazily created singleton and
 * broadcasts each step through static events. In state None, a press raycasts from the main
 * camera. A hit on a collider whose tag is in tagList registers its InputObject_Movement and
 * enters ObjectSelected, which raises OnDown. Pointer movement over 0.05 pixels then enters
 * Dragging, raising OnBeginDrag once and OnDrag every frame. Releasing the button enters
 * Releasing, raises OnUp and returns to None.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    public delegate void OnInteractionDown();
    public static event OnInteractionDown OnDown;
    public delegate void OnInteractionUp();
    public static event OnInteractionUp OnUp;
    public delegate void OnInteractionDrag();
    public static event OnInteractionDrag OnDrag;
    public delegate void OnInteractionBeginDrag();
    public static event OnInteractionBeginDrag OnBeginDrag;

    public enum InteractionEnabled
	{
		Yes,
		No
	}

	public enum Interaction
	{
		OnDown,
		OnUp,
		OnDrag
	}

	public enum InputState
	{
		None,
		ObjectSelected,
		Dragging,
		Releasing
	}

	public bool graphicsRaycaster;

	public List<string> tagList = new List<string>();

	private static PlayerInput instance = null;

	public PlayerInput.InputState state;

	private Vector3 lastPos;

	public static PlayerInput Instance
	{
		get
		{
			if (PlayerInput.instance == null)
			{
                GameObject obj = new GameObject();
                PlayerInput.instance = obj.AddComponent<PlayerInput>();
				UnityEngine.Object.DontDestroyOnLoad(obj);
				obj.name = "PlayerInput";
				return PlayerInput.instance;
			}
			return PlayerInput.instance;
		}
	}

	private void OnTouchDown()
	{
		this.CheckForObjects();
	}

	private void OnTouchUp()
	{
        if (PlayerInput.OnUp != null)
            PlayerInput.OnUp();
	}

	private void OnMove()
	{
        if (PlayerInput.OnDrag != null)
            PlayerInput.OnDrag();
	}

	private void SetNewState(PlayerInput.InputState newState)
	{
		this.state = newState;
		switch (this.state)
		{
		case InputState.ObjectSelected:
            if (PlayerInput.OnDown != null)
                PlayerInput.OnDown();
			// Drag detection measures pointer movement from this point.
			this.lastPos = Input.mousePosition;
			break;
		case InputState.Dragging:
            if (PlayerInput.OnBeginDrag != null)
                PlayerInput.OnBeginDrag();
			break;
		case InputState.Releasing:
            if (PlayerInput.OnUp != null)
            {
                this.OnTouchUp();
            }
			// Recursing with None hits the default branch, so the reset raises no event.
			this.SetNewState(InputState.None);
			break;
		default:
			return;
		}
	}

	private void GetMousePos()
	{
		Vector3 mousePosition = Input.mousePosition;
		float distance = Vector3.Distance(mousePosition, this.lastPos);
		// For example, lastPos (100,100) and pointer (100,100.1) are 0.1 apart, which starts a
		// drag; lastPos moves only when the threshold is passed.
		if (distance > 0.05f)
		{
			this.lastPos = mousePosition;
			if (this.state != InputState.Dragging)
			{
				this.SetNewState(InputState.Dragging);
			}
		}
		if (this.state == InputState.Dragging)
		{
			this.OnMove();
		}
	}

	private void CheckForObjects()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit raycastHit;
		// The ray reaches 100 world units.
		if (Physics.Raycast(ray, out raycastHit, 100f))
		{
			if (this.CheckHitObjectWithTagList(raycastHit.collider.gameObject.tag))
			{
				// Every collider with a listed tag must carry InputObject_Movement, because the
				// result is used without a null check.
				InputObject_Movement inputObject = raycastHit.collider.gameObject.GetComponent<InputObject_Movement>();
				if (inputObject.onDown == InteractionEnabled.Yes)
				{
					// Register runs before the state change so the object is already subscribed
					// when OnDown is raised.
					inputObject.Register();
					this.SetNewState(InputState.ObjectSelected);
				}
			}
		}
	}

	/// <summary>
	/// Uses exact string matching; an empty tagList makes nothing selectable.
	/// </summary>
	private bool CheckHitObjectWithTagList(string tag)
	{
		foreach (string listedTag in this.tagList)
		{
			if (listedTag == tag)
			{
				return true;
			}
		}
		return false;
	}

	private void Update()
	{
		if (this.state != InputState.ObjectSelected)
		{
			if (this.state != InputState.Dragging)
			{
				if (this.state == InputState.None)
				{
					if (Input.GetMouseButtonDown(0))
					{
						this.OnTouchDown();
					}
				}
			}
			else
			{
				this.GetMousePos();
				if (Input.GetMouseButtonUp(0))
				{
					this.SetNewState(InputState.Releasing);
				}
			}
		}
		else
		{
			this.GetMousePos();
			if (Input.GetMouseButtonDown(0))
			{
				this.OnTouchDown();
			}
			if (Input.GetMouseButtonUp(0))
			{
				this.SetNewState(InputState.Releasing);
			}
		}
	}
}
