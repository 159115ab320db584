/*
 * Pins a UI element over a world-space SpriteRenderer by projecting the sprite through the main
 * camera into canvas coordinates, and can size it to the sprite; Update repeats each step per
 * frame by its flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElementTrackSprite : MonoBehaviour {

	public SpriteRenderer refSprite;
	public enum TrackPosition{No, Yes};
	public TrackPosition trackPos = TrackPosition.Yes;
	public enum ShouldTrackScale{No, Yes};
	public ShouldTrackScale trackScale = ShouldTrackScale.Yes;
	public Vector2 offsets;

	private RectTransform thisTransform;
	private RectTransform canvasRect;
	private Camera mainCamera;
	// Use this for initialization
	void Awake () {
		canvasRect = GameObject.FindWithTag("MainCanvas").GetComponent<RectTransform>();
		mainCamera = Camera.main;
		thisTransform = GetComponent<RectTransform>();
	}

	public void SetOffsets(Vector2 newOffsets)
	{
		offsets = newOffsets;
	}

	void OnEnable()
	{
		Debug.Log ("On Enable");
		SetPos();
	}

	/// <summary>
	/// pos and scale set the per-frame tracking flags; the two Now flags apply a step at once.
	/// </summary>
	public void SetRefSprite(SpriteRenderer s, bool pos, bool scale, bool setToPosNow, bool setToScaleNow)
	{
		refSprite=s;
		if(pos)
			trackPos=TrackPosition.Yes;
		else
			trackPos = TrackPosition.No;
		if(scale)
			trackScale=ShouldTrackScale.Yes;
		else
			trackScale = ShouldTrackScale.No;
		if(setToPosNow)
			SetPos();
		if(setToScaleNow)
			SetScale();
	}

	public void SetPos()
	{
		if(refSprite!=null)
		{

			if(mainCamera != null && thisTransform != null && canvasRect != null)
			{

				// Viewport coordinates run 0 to 1; the canvas size maps them around the canvas
				// centre, e.g. x 0.75 on an 800 wide canvas gives 0.75*800-400 = 200.
				Vector2 viewportPosition=mainCamera.WorldToViewportPoint(refSprite.transform.position);

				Vector2 canvasPosition = new Vector2(viewportPosition.x*canvasRect.sizeDelta.x-canvasRect.sizeDelta.x*0.5f, viewportPosition.y*canvasRect.sizeDelta.y-canvasRect.sizeDelta.y*0.5f);
				//				now you can set the position of the ui element
				thisTransform.anchoredPosition3D =  Vector3.zero;
				thisTransform.anchoredPosition = new Vector3(canvasPosition.x+offsets.x, canvasPosition.y+offsets.y);
			}else{
				// Without camera, canvas or its own RectTransform this component removes itself.
				Destroy(this);
			}
		}
	}

	private void SetScale()
	{
		// Uses the sprite's texture rect size, so refSprite must have a sprite assigned.
		Rect r = refSprite.sprite.textureRect;
		thisTransform.sizeDelta = new Vector2(r.width , r.height);
	}

	void Update()
	{
		if(refSprite!=null)
		{
			if(trackPos==TrackPosition.Yes)
				SetPos();
			if(trackScale ==ShouldTrackScale.Yes)
				SetScale();
		}
	}
}
