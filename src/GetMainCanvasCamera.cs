using UnityEngine;

/// <summary>
/// Points canvas c at the camera tagged "UICamera", then removes this component so it runs only
/// once. A missing tag makes the lookup throw.
/// </summary>
public class GetMainCanvasCamera : MonoBehaviour {

	//All PFX require a canvas and camera, these can be global and simply get assigned durng instantiation
	public Canvas c;
	// Use this for initialization
	void Start () {
		Camera mainCam = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
		c.worldCamera = mainCam;
		Destroy(this);

	}

}
