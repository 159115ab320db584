// Stand-in for the SmoothLookAt camera script (outside code, not rebuilt): a plain stand-in that
// turns its object toward its target a little each frame while it is enabled.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
	public float damping = 6.0f;

	void LateUpdate()
	{
		if (target)
		{
			Quaternion look = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, look, Time.deltaTime * damping);
		}
	}
}
