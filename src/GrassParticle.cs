/*
 * Short-lived particle, destroyed two seconds after waking, pushed along x by wind.
 */
using UnityEngine;

public class GrassParticle : MonoBehaviour
{
	public ConstantForce forceScript;
	public float windValue;
	
	void Awake()
	{
		Destroy (gameObject, 2f);
	}
	
	public void SetWindValue(float w)
	{
		// Example: w = 9 gives windValue 1 and a force of (-0.5, 0, 0).
		windValue = (w / 9f);
		forceScript.force = new Vector3(-windValue/2,0f,0f);
	}
	
	void Update()
	{
	}
}
