/*
 * Finds the scene canvas tagged MainCanvas and parents UI objects under it, whether they are
 * prefabs loaded from Resources or objects passed in. The canvas is looked up in Awake and again
 * by each add method while it is still null, so a canvas that appears later is still picked up.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour {

    static CanvasManager instance = null;
    /// <summary>
    /// instance is assigned only here, so the first access builds a new object that carries this
    /// component.
    /// </summary>
    public static CanvasManager Instance {
    
        get {
            if (instance == null) {
                GameObject o = new GameObject();
                instance = o.AddComponent<CanvasManager>();
                o.name = "Canvas Manager";
                return instance;
            }
            else {
                return instance;
            }
        }
    }

    Canvas mainCanvas;

    public void Awake() {
        if (mainCanvas == null) {
            GetCanvas();
        }
    }

    void GetCanvas() {
        GameObject o = GameObject.FindWithTag("MainCanvas"); 
        if (o != null) {
            mainCanvas = o.GetComponent<Canvas>();
        }
        if (mainCanvas == null) {
            Debug.LogError("CanvasManager could not find Canvas with tag 'MainCanvas'");
        }
    }


    public GameObject AddNewUIElementFromResources(string p) {
        if (mainCanvas == null) {
            GetCanvas();
        }
        // worldPositionStays false keeps the prefab's local layout values relative to the canvas;
        // with no canvas, the element stays at the scene root.
        GameObject newUIElement = (GameObject)Instantiate(Resources.Load(p));
        if (mainCanvas != null) {
            newUIElement.transform.SetParent(mainCanvas.transform, false);
        }
        else {
            Debug.Log("Trying to set parent, but still no canvas! ");
        }
        return newUIElement;
    }

    public void AddNewUIElement(GameObject g) {
        if (mainCanvas == null) {
            GetCanvas();
        }
        ParentNewUIElement(g.transform);
    }

    public void ParentNewUIElement(Transform t) {
        if (mainCanvas != null) {
            t.SetParent(mainCanvas.transform);
        }
    }
}
