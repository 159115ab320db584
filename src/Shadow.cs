/*
 * Keeps a shadow at the fixed height yHeight beneath a target's x and z plus offsets. It fades as
 * the target rises and destroys itself once the target is gone.
 */
using UnityEngine;

public class Shadow : MonoBehaviour 
{
	public Transform targetTransform;
	private Transform thisTransform;
	
	public Vector3 offsets;

	public Vector3 rotation;
	
	public float maxShadowDistance;
	public float yHeight;

	private Material thisMaterial;
	
	public bool unParent;
	

	void Start () 
	{
		thisTransform = transform;
		thisMaterial = gameObject.renderer.material;
		
        if (unParent)
		{
            thisTransform.parent = null;
            thisTransform.localEulerAngles = rotation;
		}

	}

	void CalculateShadowStrength(){
		// For example, a target 2 units above yHeight with maxShadowDistance 10 gives 20, so alpha
		// is 80/140, about 0.57; at yHeight, alpha is about 0.71.
		float modifier = ((targetTransform.position.y - yHeight) / maxShadowDistance) * 100;
		Color temp  = thisMaterial.color;
		temp.a = (100 - modifier) / 140;
		thisMaterial.color = temp;
	}

	void Update () 
	{
		if (targetTransform != null) {
			thisTransform.position = new Vector3 (targetTransform.position.x + offsets.x, yHeight, targetTransform.position.z + offsets.z);
			CalculateShadowStrength ();
		} else {
			Destroy (gameObject);		
		}
	}
}
