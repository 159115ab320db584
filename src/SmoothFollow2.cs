/*
 * On each physics step, moves this object part of the way toward a point offset from target, and
 * can also turn it to face the target.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour {

    public Transform target;
    private Transform thisTransform;
    public bool lookAtTarget;

    public float distance = 3.0f;
    public float height = 3.0f;

	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
	public float rotationDamping = 10.0f;
    public float lookDamping = 0.2f;

	// Use this for initialization
	void Start(){
        thisTransform = transform;
	}

	void FixedUpdate () {
        
		if (target) {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so damping 5 with a 0.02 step
            // covers 10% of the remaining gap per update. followBehind uses a world offset;
            // otherwise the offset is in target's local space.
            thisTransform.position = Vector3.Lerp(thisTransform.position, followBehind ?
                                                new Vector3(target.position.x, target.position.y + height, target.position.z - distance) :
                                                target.TransformPoint(0, height, distance), Time.deltaTime * damping);
            
            if(lookAtTarget){
                thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(target.position - thisTransform.position), Time.deltaTime * lookDamping);
            }
		}
	}
}
