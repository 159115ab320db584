/*
 * Puts this object's particle renderer on the named sorting layer and order once, at start.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {

	public int sortingOrder = 0;
	public string sortingLayerName = "Front";
	// Use this for initialization
	void Start () {
		particleSystem.renderer.sortingLayerName = sortingLayerName;
		particleSystem.renderer.sortingOrder = sortingOrder;
	}

}
