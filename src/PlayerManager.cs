/*
 * Moves this body along x at a random signed speed every frame. A ball contact either retags it
 * "HasBall" when it is on the player's team, or stops it and destroys it.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour 
{
	
	public bool left;
	public bool right;
	public int moveSpeed;
	bool hit = false;
	public bool playersTeam;

	void Start () 
	{
		if (left == true){
			// The integer Range excludes its maximum, so left-side bodies get -15 to -9 and
			// right-side ones get 8 to 14.
			moveSpeed = Random.Range(-15,-8);
		}else{
			moveSpeed = Random.Range(8,15);
		}
	}
	
	public void SwitchSides(){

		if (left == true){
			left = false;
			right = true;
		}else{
			left = true;
			right = false;
		}
	}
	
	void OnCollisionEnter(Collision other) {
		if (other.collider.gameObject.tag == "Ball"){
			if (playersTeam){
				gameObject.tag = "HasBall";
			}else{
				
				hit = true;
				Destroy(gameObject);
			}
		}
	}
	
	void Update () 
	{
		if (!hit){
			Vector3 op = transform.position;
			transform.position = new Vector3((op.x += moveSpeed * Time.deltaTime), op.y, op.z);
		}
	}
}
