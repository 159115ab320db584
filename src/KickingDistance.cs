/*
 * Each frame, shows the distance from this object to the posts or the kick target as a whole
 * number. The goal type chooses which tagged object to measure to, and the lookup happens once at
 * start.
 */
using UnityEngine;

public class KickingDistance : MonoBehaviour {
	
	public TextMesh distanceText;
	private Transform targetPosition;
	
	public enum GoalType{
		Posts,
		Target
	}
	
	public GoalType goalType;
	
	// Use this for initialization
	void Start () {
	
		switch(goalType){
		case GoalType.Posts:
			targetPosition = GameObject.FindWithTag("Posts").transform;
			break;
		case GoalType.Target:
			targetPosition = GameObject.FindWithTag("KickTarget").transform;
			break;
		}
	}
	
	void AnimateText(){
	}
	
	void DestroyText(){
		Destroy(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
		// The "0" format rounds, so a distance of 12.6 shows as 13.
		distanceText.text = Vector3.Distance(transform.position, targetPosition.position).ToString("0");
	}
}
