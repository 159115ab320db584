using UnityEngine;

/// <summary>
/// Starts at zero scale so the text is invisible until AnimateIn runs.
/// </summary>
public class PointsTextAnimation : MonoBehaviour {

	void Start () 
	{
		transform.localScale = new Vector3(0,0,0);
		AnimateIn();
	}
	
	public void AnimateIn () 
	{	
	}

	public void AnimateOut () 
	{	
	}
	
	void Update () {
	
	}
}
