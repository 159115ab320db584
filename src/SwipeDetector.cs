using UnityEngine;

/// <summary>
/// Turns a press, move and release of the pointer into a flick for InputManager: one that starts
/// inside swipeArea (screen pixels) is a flick, one that starts outside it a flick out of the swipe
/// area. A trail follows the pointer and is told to remove itself on release.
/// </summary>
public class SwipeDetector : MonoBehaviour
{
	public Rect swipeArea = new Rect(0, 0, 1280, 360);
	public GameObject trailPrefab;
	public float trailDistance = 2f;	//How far in front of the camera the trail is drawn

	Vector3 startPos;
	float startTime;
	GameObject trail;

	void Update()
	{
		Vector3 pos = Input.mousePosition;

		if (Input.GetMouseButtonDown(0))
		{
			startPos = pos;
			startTime = Time.time;
			trail = Instantiate(trailPrefab) as GameObject;
		}

		if (trail == null)
		{
			return;
		}

		trail.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, trailDistance));

		if (Input.GetMouseButtonUp(0))
		{
			trail.SendMessage("ActivateRemoval");
			trail = null;

			if (!swipeArea.Contains(startPos))
			{
				InputManager.FlickOutOfSwipeArea();
			}
			else if (pos != startPos) // a tap is no flick
			{
				InputManager.flick(startPos, pos, Time.time - startTime);
			}
		}
	}
}
