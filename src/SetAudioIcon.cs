/*
 * Adds no behaviour: both of its Unity callbacks are empty.
 */
using UnityEngine;

public class SetAudioIcon : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update () 
	{
	}
}
