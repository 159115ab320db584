/*
 * Logs and plays the assigned sound on each physical collision with this object.
 */
using UnityEngine;

public class PostsCollision : MonoBehaviour 
{
	public AudioSource sfx;

	void OnCollisionEnter(Collision other)
	{
		Debug.Log("Post Hit");
		sfx.Play();
	}
}
