/*
 * Static relay that raises the flick and outside-swipe-area events for any subscribers, passing a
 * flick's start, end and time through unchanged.
 */
using UnityEngine;

public class InputManager
{
	public delegate void OnFlick(Vector3 startPos, Vector3 endPos, float time);
	public delegate void FlickOutsideSwipeArea ();

	public static event OnFlick onFlick;
	public static event FlickOutsideSwipeArea onFlickOutsideSwipeArea;

	public static void flick(Vector3 startPos, Vector3 endPos, float time)
	{
		// With no subscribers the event is null, so the call is skipped.
		if(onFlick != null)
			onFlick(startPos, endPos, time);
	}

	public static void FlickOutOfSwipeArea()
	{
		if(onFlickOutsideSwipeArea != null)
			onFlickOutsideSwipeArea();		
	}
}
