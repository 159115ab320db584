/*
 * One target in the sequence game. It tints its highlight area and floor at a faint alpha, pulses
 * them with its audio cue when shown or correctly hit, and turns them the wrong colour for two
 * seconds on failure. A ball that hits it is retagged "DeadBall" so that hit reports its index to
 * the manager only once.
 */
using UnityEngine;

public class SequenceParts : MonoBehaviour 
{
	public LeanTweenType easing;
	
	private float defaultAlpha = 0.1f; // default area alpha
	private float highlightAlpha = 0.65f;
	
	public float highlightTime = 0.8f;

	public Color highlightColor;
	
	private Transform thisTransform;
	private Material targetMaterial;
	
	public int targetIndex;
	public SequenceManager controller;
	
	public GameObject highlightarea;	
	public GameObject highlightarea_floor;
	
	public Color wrongColor;
	
	public string audioGroupName = string.Empty;

	void Start () 
	{
		targetMaterial = renderer.material;
		thisTransform = transform;
		
		if (highlightarea != null) 
		{
			Color c = highlightColor;
			c.a = defaultAlpha;
			
			highlightarea.renderer.material.color = c;
			highlightarea_floor.renderer.material.color = c;
		}
	}
	
	public Color ReturnHighlightColour()
	{
		return highlightColor;
	}
	
	public void Wrong(){		
		LeanTween.color(highlightarea, wrongColor, 0.3f);
		LeanTween.color(highlightarea_floor, wrongColor, 0.3f);
		
		// After two seconds, ResetColours restores the highlight colour at the default 0.1 alpha.
		Invoke("ResetColours", 2);
	}
	
	void ResetColours()
	{
		Color c = highlightColor;
		c.a = defaultAlpha;
		
		highlightarea.renderer.material.color = c;
		highlightarea_floor.renderer.material.color = c;
	}
	
	public void HighlightPart (){
		
		AudioController.Instance.PlaySound(audioGroupName);

		// Ping-pong with two loops fades each area up to 0.65 alpha and back down; QuickHighlight
		// uses half the time per leg.
		LeanTween.alpha(highlightarea, highlightAlpha, highlightTime).setLoopPingPong().setLoopCount(2);
		LeanTween.alpha(highlightarea_floor, highlightAlpha, highlightTime).setLoopPingPong().setLoopCount(2);
	}

	public void QuickHighlight()
	{
		AudioController.Instance.PlaySound(audioGroupName);

		LeanTween.alpha(highlightarea, highlightAlpha, highlightTime / 2).setLoopPingPong().setLoopCount(2);
		LeanTween.alpha(highlightarea_floor, highlightAlpha, highlightTime / 2).setLoopPingPong().setLoopCount(2);
	}
	
	void ReturnToNormal (){
	}
	
	void OnCollisionEnter(Collision other) {

		if (other.gameObject.tag == "Ball") 
		{	
			other.gameObject.tag = "DeadBall";	
			controller.SequenceTargetHit(targetIndex);
		}
	}
}
