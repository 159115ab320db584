/*
 * Registers this object's Camera or Canvas with the CanvasPFXManager under the chosen display
 * order; the component is fetched in Awake and handed over in Start.
 */
using UnityEngine;

public class RegisterToCanvasPFXManager : MonoBehaviour {

	public enum RegisterType{NewCanvas, NewCamera}
	public RegisterType registerType = RegisterType.NewCamera;
	public CanvasPFXManager.DisplayOrder registerAs;
	private Camera thisCamera;
	private Canvas thisCanvas;

	void Awake()
	{
		// Only the component matching registerType is fetched; the other field stays null.
		switch(registerType)
		{
		case RegisterType.NewCamera:
			thisCamera = gameObject.GetComponent<Camera>();
			break;
		case RegisterType.NewCanvas:
			thisCanvas = gameObject.GetComponent<Canvas>();
			break;
		}
	}

	// Use this for initialization
	void Start () {
		//register the new object
		switch(registerType)
		{
		// Registration waits for Start so it comes after the Awake calls in the scene.
		case RegisterType.NewCamera:
			CanvasPFXManager.Instance.RegisterNewPFXCamera(thisCamera, registerAs);
			break;
		case RegisterType.NewCanvas:
			CanvasPFXManager.Instance.RegisterNewCanvas(thisCanvas, registerAs);
			break;
		}
	}
}
