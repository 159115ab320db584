/*
 * Gives this object's camera to the canvas tagged MainCanvas, then removes this component.
 */
using UnityEngine;

public class RegisterUICameraWithMainCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject.FindWithTag("MainCanvas").GetComponent<Canvas>().worldCamera = gameObject.camera;
		Destroy (this);
	}
	


}
