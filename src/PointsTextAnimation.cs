/*
 * Pops its object in from zero scale to full size over half a second at start, using a LeanTween
 * sine ease; AnimateOut shrinks it back to zero.
 */
using UnityEngine;

public class PointsTextAnimation : MonoBehaviour {

	void Start () 
	{
		transform.localScale = new Vector3(0,0,0);
		AnimateIn();
	}
	
	public void AnimateIn () 
	{	
		LeanTween.scale(gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine);
	}

	public void AnimateOut () 
	{	
		LeanTween.scale(gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInOutSine);
	}
	
	void Update () {
	
	}
}
