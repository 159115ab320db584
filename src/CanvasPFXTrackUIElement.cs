/*
 * Keeps a particle effect on a UI element's world position every frame, starts it at the end of a
 * frame when asked, and destroys its own object once the target is gone.
 */
using System.Collections;
using UnityEngine;


public class CanvasPFXTrackUIElement : MonoBehaviour {

    public RectTransform target;
    public RectTransform thisTransform;
    public Camera pfxCamera;

    public RectTransform canvasRect;
    ParticleSystem pfx;

    void Awake() {
        thisTransform = gameObject.GetComponent<RectTransform>();
        pfx = gameObject.GetComponent<ParticleSystem>();
    }

    public void SetTarget(RectTransform t) {
        target = t;
    }

    public void SetLayer(LayerMask newLayer) {
        gameObject.layer = newLayer;
    }

    public void SetPFXCamera(Camera newCam) {
        pfxCamera = newCam;
    }

    public void SetCanvasRect(RectTransform newRect) {
        canvasRect = newRect;
    }

    void SetPos() {
        thisTransform.position = target.position;
    }

    public IEnumerator Play() {
        yield return new WaitForEndOfFrame();
        pfx.Play();
    }

    /// <summary>
    /// A destroyed target compares equal to null in Unity, so losing the target removes the effect
    /// object on the next frame.
    /// </summary>
    void Update() {
        if (target != null) {
            SetPos();
        }
        else {
            Destroy(this.gameObject);
        }
    }
}
