/*
 * Keeps this RectTransform at the target's world position plus offsets, moving it in LateUpdate
 * after other scripts have moved the target this frame.
 */
using UnityEngine;

public class UIElementTrackImage : MonoBehaviour {
	
	public RectTransform target, thisTransform;
	public Camera pfxCamera;
	public RectTransform canvasRect;
	public Vector2 offsets;

	void Awake()
	{
		thisTransform = gameObject.GetComponent<RectTransform>();
	}

	public void SetTarget(RectTransform t)
	{
		target = t;
	}

	public void SetLayer(LayerMask newLayer)
	{
		gameObject.layer = newLayer.value;
	}

	public void SetOffsets(Vector2 newOffsets)
	{
		offsets = newOffsets;
	}

	public void SetPFXCamera(Camera newCam)
	{
		pfxCamera = newCam;
	}

	public void SetCanvasRect(RectTransform newRect)
	{
		canvasRect = newRect;
	}

	public void SetPos()
	{
		float offY = target.position.y + offsets.y ;
		// z is left at zero; e.g. target at (2, 3) with offsets (0.5, -1) gives (2.5, 2, 0).
		Vector3 newPos = new Vector3(target.position.x + offsets.x, offY);
		thisTransform.position = newPos;
	}

	void LateUpdate() { SetPos(); }

}
