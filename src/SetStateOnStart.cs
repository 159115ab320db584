/*
 * Sets its own object active or inactive in Awake, following the inspector flag.
 */
using UnityEngine;

public class SetStateOnStart : MonoBehaviour 
{
	public bool state = true;

	void Awake () 
	{	
		gameObject.SetActive(state);
	}
}
