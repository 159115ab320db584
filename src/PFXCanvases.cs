using UnityEngine;

/// <summary>
/// Holds the two canvases that effects are placed on, one for each display order.
/// </summary>
public class PFXCanvases : MonoBehaviour {

	//Each registered canvas will be added here, simple access
	public Canvas frontCanvas;
	public Canvas backCanvas;

	public Canvas ReturnFrontCanvas()
	{
		return frontCanvas;
	}

	public Canvas ReturnBackCanvas()
	{
		return backCanvas;
	}
}
