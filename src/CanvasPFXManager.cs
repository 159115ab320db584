/*
 * Spawns particle effects under one of two registered canvases, Front or Back, and makes them
 * follow a UI element. Canvases and cameras are registered separately and in any order, and each
 * registration re-links a canvas to its camera. A spawn parents the effect at once; then a
 * coroutine attaches a tracker with that side's camera, layer, canvas rect and target, waits the
 * delay and starts playback. RegisterNewCanvas must have run for a side before an effect is
 * spawned on it, because parenting and the canvas rect read that canvas directly.
 */
using System;
using System.Collections;
using UnityEngine;


public class CanvasPFXManager : MonoBehaviour {

    static CanvasPFXManager instance = null;
    /// <summary>
    /// instance is set only here, so the first access creates a new manager whose canvases and
    /// cameras stay null until registered.
    /// </summary>
    public static CanvasPFXManager Instance {

        get {
            if (instance == null) {
                GameObject o = new GameObject();
                instance = o.AddComponent<CanvasPFXManager>();
                o.name = "PFXCanvasManager";
                return instance;
            }
            else {
                return instance;
            }
        }
    }

    Canvas frontCanvas;
    Canvas backCanvas;
    Camera frontCamera;
    Camera backCamera;
    

    void Start() {

    }

    public void AddPFXToCanvasAndTrackUIElement(RectTransform target, string pfxName, DisplayOrder order, float delay) {
        GameObject o = CreatePFXObject(pfxName);
        ParentToCanvas(order, o.transform);
        StartCoroutine(SetTarget(o, target, order, delay));
    }

    public void PlayLocalPFX(ParticleSystem pfx) {
        pfx.Play();
    }

    /// <summary>
    /// The tracker is added and configured at once, so the effect already follows its target during
    /// the delay and only playback waits. Play then waits for the end of a frame, so playback
    /// starts at the first end of frame after the delay.
    /// </summary>
    public IEnumerator SetTarget(GameObject pfxObject, RectTransform target, DisplayOrder order, float delay) {
        CanvasPFXTrackUIElement trackScript = pfxObject.AddComponent<CanvasPFXTrackUIElement>();

        trackScript.SetPFXCamera(ReturnCamera(order));
        trackScript.SetLayer(ReturnLayer(order));
        trackScript.SetCanvasRect(GetRequiredCanvasRect(order));
        trackScript.SetTarget(target);

        yield return new WaitForSeconds(delay);

        StartCoroutine(trackScript.Play());
    }

    LayerMask ReturnLayer(DisplayOrder o) {

        // Default is kept only for orders outside the two cases below.
        LayerMask mask = LayerMask.NameToLayer("Default");
        switch (o) {
            case DisplayOrder.Back:
                mask = LayerMask.NameToLayer("pfx_back");
                break;

            case DisplayOrder.Front:
                mask = LayerMask.NameToLayer("pfx_front");
                break;
        }

        return mask;
    }

    RectTransform GetRequiredCanvasRect(DisplayOrder order) {
        RectTransform r = null;
        switch (order) {
            case DisplayOrder.Back :
                r = backCanvas.GetComponent<RectTransform>();
                break;

            case DisplayOrder.Front:
                r = frontCanvas.GetComponent<RectTransform>();
                break;
        }
        return r;
    }

    Camera ReturnCamera(DisplayOrder order) {
        Camera c = null;
        switch (order) {
            case DisplayOrder.Back:
                c = backCamera;
                break;

            case DisplayOrder.Front:
                c = frontCamera;
                break;
        }

        return c;
    }

    /// <summary>
    /// Same as the string overload, but hands back the spawned ParticleSystem so the caller can
    /// control it before or after the delayed Play.
    /// </summary>
    public ParticleSystem AddPFXToCanvasAndTrackUIElementAndReturnPFX(RectTransform target, string pfxName, DisplayOrder order, float delay) {
        GameObject o = CreatePFXObject(pfxName);
        ParentToCanvas(order, o.transform);
        StartCoroutine(SetTarget(o, target, order, delay));
        return o.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Reparents an existing ParticleSystem instead of loading one; the tracker later destroys this
    /// object too once the target is gone.
    /// </summary>
    public void AddPFXToCanvasAndTrackUIElement(RectTransform target, ParticleSystem pfx, DisplayOrder order, float delay) {
        ParentToCanvas(order, pfx.transform);
        StartCoroutine(SetTarget(pfx.gameObject, target, order, delay));
    }

    GameObject CreatePFXObject(string name) {
        // Prefabs come from the pfx folder under Resources, e.g. name "spark" loads "pfx/spark";
        // an empty name returns null.
        if (name.Length > 0) {
            GameObject newPFX = (GameObject)Instantiate(Resources.Load("pfx/" + name));
            return newPFX;
        }
        return null;
    }

    void ParentToCanvas(DisplayOrder o, Transform newPFX) {
        switch (o) {
            case DisplayOrder.Back:
                newPFX.SetParent(backCanvas.transform);
                break;
            case DisplayOrder.Front:
                newPFX.SetParent(frontCanvas.transform);
                break;
        }
    }

    public void RegisterNewCanvas(Canvas newCanvas, DisplayOrder order) {
        switch (order) {
            case DisplayOrder.Back:
                backCanvas = newCanvas;
                break;
            case DisplayOrder.Front:
                frontCanvas = newCanvas;
                break;
        }
        UpdateCameraAndCanvasSettings();
    }

    /// <summary>
    /// Links a canvas to its camera only when both on that side are set, so either registration
    /// order works: whichever call arrives second completes the link.
    /// </summary>
    void UpdateCameraAndCanvasSettings() {
        if (backCamera != null && backCanvas != null) {
            backCanvas.worldCamera = backCamera;
        }

        if (frontCamera != null && frontCanvas != null) {
            frontCanvas.worldCamera = frontCamera;
        }
    }

    public void RegisterNewPFXCamera(Camera cam, DisplayOrder order) {
        switch (order) {
            case DisplayOrder.Back:
                backCamera = cam;
                break;
            case DisplayOrder.Front:
                frontCamera = cam;
                break;
        }
        UpdateCameraAndCanvasSettings();

    }

    [System.Serializable]public enum DisplayOrder {
        Front, Back
    }
}
