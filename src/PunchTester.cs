/*
 * Test helper: pressing S, R or M fires a one-second LeanTween punch on this object's scale,
 * rotation or position, and prints which one fired.
 */
using UnityEngine;

public class PunchTester : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.S))
		{
			LeanTween.scale(this.gameObject, Vector3.one, 1.0f).setEase(LeanTweenType.punch);
			print("scale punch!");
		}
		
		if (Input.GetKeyDown(KeyCode.R))
		{
			LeanTween.rotate(this.gameObject, Vector3.one, 1.0f).setEase(LeanTweenType.punch);
			print("rotate punch!");
		}
		
		if (Input.GetKeyDown(KeyCode.M))
		{
			LeanTween.move(this.gameObject, new Vector3(0, 0, 1), 1.0f).setEase(LeanTweenType.punch);
			print("move punch!");
		}
	}
}
