/*
 * Lets an object be picked up and moved through the shared PlayerInput singleton. When PlayerInput
 * gets a hit on press, it calls Register. Register subscribes InteractionDown, InteractionDrag and
 * InteractionUp to PlayerInput's static events and adds an IgnoreRaycast component; Release undoes
 * both. On release, the configured ReleaseAction leaves the object where it is, snaps or tweens it
 * back to snapToPos, or destroys it, while WaitForMessage keeps it registered until
 * StartSpecificReleaseAction is called. Each phase change goes through SetNewPhase, which forwards
 * it to an attached InputObject_Selection, and canvas-space dragging comes from the EventSystem
 * OnDrag callback instead.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputObject_Movement : PlayerInput, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	/// <summary>
	/// Chooses what happens on release; WaitForMessage does nothing, so the object stays subscribed
	/// to PlayerInput until another action is started.
	/// </summary>
	public enum ReleaseAction
	{
		SnapToOriginalPos,
		ReturnToOriginalPos,
		Remove,
		Drop,
		WaitForMessage
	}

	public enum SpaceType
	{
		World,
		ScreenSpace,
		Canvas
	}

	public enum InputPhase
	{
		None,
		Down,
		Up,
		Drag
	}

	public enum FollowType
	{
		Standard,
		Lerp
	}

	public enum Tweening
	{
		Off,
		On
	}

	private enum HasSelectionComponent
	{
		No,
		Yes
	}

    /// <summary>
    /// Looked up in Start only when spaceType is Canvas; SetDraggedPosition looks it up again if it
    /// is still null.
    /// </summary>
    private Canvas canvas;
    /// <summary>
    /// Set to Yes only by RegisterSelectionComponent; SetNewPhase forwards phases only while this
    /// is Yes.
    /// </summary>
    private HasSelectionComponent selectionComponentAttached = HasSelectionComponent.No;
    private InputObject_Selection selectionComponent;

    [HideInInspector]
    public InputObject_Movement.InputPhase inputPhase = InputObject_Movement.InputPhase.None;

	public InputObject_Movement.SpaceType spaceType = InputObject_Movement.SpaceType.Canvas;

	public float tweenTime = 0.3f;

	public InputObject_Movement.FollowType followType;

	/// <summary>
	/// Lerp follow speed: the fraction of the gap closed each frame is followAccuracy times the
	/// frame time, so 1 at 0.02 s per frame closes 2% of the gap.
	/// </summary>
	public float followAccuracy = 1f;

	public InputObject_Movement.ReleaseAction onReleaseAction = InputObject_Movement.ReleaseAction.Drop;

	private InputObject_Movement.Tweening tweening;

	public LeanTweenType easing;

	/// <summary>
	/// InteractionEnabled declares Yes first, so these flags default to Yes; PlayerInput checks
	/// onDown before registering this object, and OnMove gates both drag paths.
	/// </summary>
	public new PlayerInput.InteractionEnabled onDown;

	public new PlayerInput.InteractionEnabled onUp;

	public new PlayerInput.InteractionEnabled OnMove;

	private IgnoreRaycast ignoreRay;

	private Transform thisTransform;

	private Vector3 screenPoint;

	private Vector3 offset;

	/// <summary>
	/// Target for SnapToOriginalPos and ReturnToOriginalPos; it starts as the position in Start and
	/// is refreshed on each press unless a return tween is running.
	/// </summary>
	private Vector3 snapToPos;

	public void UpdateSnapToPos(Vector3 newPos)
	{
		this.snapToPos = newPos;
	}

	private void Start()
	{
		this.thisTransform = base.transform;
		if (this.spaceType == SpaceType.Canvas)
		{
			this.GetCanvas();
		}
		this.snapToPos = this.thisTransform.position;
	}

	private void GetCanvas()
	{
		this.canvas = base.gameObject.GetComponentInParent<Canvas>();
		if (this.canvas == null)
		{
            Transform p = base.transform.parent;
            if (p != null) this.canvas = p.GetComponentInParent<Canvas>();
			if (this.canvas == null)
			{
				Debug.LogError("InputObject : " + base.gameObject.name + "Set to SpaceType:Canvas, but no canvas found in parent");
			}
		}
	}

	/// <summary>
	/// Skipping the update while tweening keeps the original return target if the object is grabbed
	/// again mid-tween, instead of capturing a position partway back.
	/// </summary>
	public void InteractionDown()
	{
		if (this.tweening != InputObject_Movement.Tweening.On)
		{
			this.snapToPos = this.thisTransform.position;
		}
	}

	private void SetNewPhase(InputObject_Movement.InputPhase newPhase)
	{
		this.inputPhase = newPhase;
		if (this.selectionComponentAttached == InputObject_Movement.HasSelectionComponent.Yes && this.selectionComponent != null)
		{
			this.selectionComponent.NewInputPhase(this.inputPhase);
		}
	}

	/// <summary>
	/// Every action except WaitForMessage ends with phase Up and Release, so the object
	/// unsubscribes from PlayerInput.
	/// </summary>
	public void StartReleaseAction(InputObject_Movement.ReleaseAction action)
	{
		switch (action)
		{
		case InputObject_Movement.ReleaseAction.Drop:
			this.SetNewPhase(InputObject_Movement.InputPhase.Up);
			this.Release();
			break;
		case InputObject_Movement.ReleaseAction.Remove:
            // Unity destroys objects at the end of the frame, so the phase change and Release
            // below still run on this instance.
            UnityEngine.Object.Destroy(this.thisTransform.gameObject);
            this.SetNewPhase(InputObject_Movement.InputPhase.Up);
			this.Release();
			break;
		// The tween is started before Release, runs on its own, and clears the tweening flag
		// through TweenComplete when it ends.
		case InputObject_Movement.ReleaseAction.ReturnToOriginalPos:
			this.TweenToOriginalPos();
			this.SetNewPhase( InputObject_Movement.InputPhase.Up);
			this.Release();
			break;
		case InputObject_Movement.ReleaseAction.SnapToOriginalPos:
            this.SetPosition(this.snapToPos);
			this.SetNewPhase(InputObject_Movement.InputPhase.Up);
			this.Release();
			break;
		case InputObject_Movement.ReleaseAction.WaitForMessage:
			break;
		default:
			break;
		}
	}

	public void InteractionUp()
	{
		this.StartReleaseAction(this.onReleaseAction);
	}

	private void TweenToOriginalPos()
	{
		this.SetNewTweenState(InputObject_Movement.Tweening.On);
        LeanTween.move(this.gameObject, this.snapToPos, this.tweenTime).setEase(this.easing).setOnComplete(TweenComplete);
	}

	/// <summary>
	/// Raised every frame by PlayerInput while dragging; only ScreenSpace moves here, Canvas
	/// objects are moved through OnDrag, and World objects are not moved.
	/// </summary>
	public void InteractionDrag()
	{
		if (this.OnMove != InputObject_Movement.InteractionEnabled.Yes)
		{
			return;
		}
		switch (this.spaceType)
		{
		case InputObject_Movement.SpaceType.ScreenSpace:
			this.MoveOnScreenSpace();
			return;
		case InputObject_Movement.SpaceType.Canvas:
			return;
		case InputObject_Movement.SpaceType.World:
			return;
		default:
			return;
		}
	}

	private void MoveOnScreenSpace()
	{
		Vector3 mousePosition = Input.mousePosition;
		// Only x and y of this point are used below; the object keeps its own z.
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(mousePosition);
		switch (this.followType)
		{
		case InputObject_Movement.FollowType.Standard:
			this.SetPosition(new Vector3(worldPoint.x, worldPoint.y, this.thisTransform.position.z));
			break;
		case InputObject_Movement.FollowType.Lerp:
			// Vector3.Lerp clamps its factor to 0..1, so a large followAccuracy or frame time
			// makes this jump straight to the pointer like Standard.
			this.thisTransform.position = Vector3.Lerp(this.thisTransform.position, new Vector3(worldPoint.x, worldPoint.y, this.thisTransform.position.z), this.followAccuracy * Time.deltaTime);
			break;
		default:
			return;
		}
		this.SetNewPhase(InputObject_Movement.InputPhase.Drag);
	}

    public void OnDrag(PointerEventData data)
    {
        if (this.OnMove == InteractionEnabled.Yes)
        {
            SetDraggedPosition(data);
        }
    }

    /// <summary>
    /// Projects the pointer onto the plane of the RectTransform under the pointer, or of the canvas
    /// otherwise, and moves the object only when the projection succeeds.
    /// </summary>
    private void SetDraggedPosition(PointerEventData data)
    {
        if (canvas == null)
        {
            GetCanvas();
        }

        RectTransform rt = this.canvas.transform as RectTransform;
        if (data.pointerEnter != null && data.pointerEnter.transform as RectTransform != null)
            rt = data.pointerEnter.transform as RectTransform;

        Vector3 newPos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, data.position, data.pressEventCamera, out newPos))
        {
            this.thisTransform.position = newPos;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    private void SetPosition(Vector3 newPos)
	{
		this.thisTransform.position = newPos;
	}

	private void TweenComplete()
	{
		this.SetNewTweenState(InputObject_Movement.Tweening.Off);
	}

	private void SetNewTweenState(InputObject_Movement.Tweening newState)
	{
		this.tweening = newState;
	}

	public void StartSpecificReleaseAction(InputObject_Movement.ReleaseAction newAction)
	{
		this.StartReleaseAction(newAction);
	}

	/// <summary>
	/// PlayerInput calls this before raising OnDown, so the subscription made here already receives
	/// that event and InteractionDown runs a second time.
	/// </summary>
	public void Register()
	{
        PlayerInput.OnDrag += InteractionDrag;
        PlayerInput.OnDown += InteractionDown;
        PlayerInput.OnUp += InteractionUp;
        PlayerInput.Instance.state = PlayerInput.InputState.ObjectSelected;
        // Kept so Release can destroy this exact component.
        this.ignoreRay = base.gameObject.AddComponent<IgnoreRaycast>();
		this.InteractionDown();
        SetNewPhase(InputObject_Movement.InputPhase.Down);
	}

	public void SetNewReleaseAction(InputObject_Movement.ReleaseAction newRA)
	{
		this.onReleaseAction = newRA;
	}

	/// <summary>
	/// Sets PlayerInput's state field directly rather than through its state machine, so no events
	/// are raised from here.
	/// </summary>
	public void Release()
	{
        PlayerInput.OnDrag -=  InteractionDrag;
        PlayerInput.OnDown -= InteractionDown;
        PlayerInput.OnUp -= InteractionUp;
        PlayerInput.Instance.state = PlayerInput.InputState.Releasing;
        UnityEngine.Object.Destroy(this.ignoreRay);
	}

	public void RegisterSelectionComponent(InputObject_Selection sel)
	{
		this.selectionComponent = sel;
		this.selectionComponentAttached = InputObject_Movement.HasSelectionComponent.Yes;
	}
}
