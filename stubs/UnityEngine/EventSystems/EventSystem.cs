// Stand-in for UnityEngine.EventSystems' EventSystem with its mouse input module (engine, not
// rebuilt). Each Update it reads the mouse, finds the topmost interface object under it and sends
// pointer enter/exit, down/up/click, begin-drag/drag/end-drag and drop. Interface positions are
// screen pixels: an object is under the pointer when its world corners enclose the point.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;
		public int pixelDragThreshold = 10;

		PointerEventData data;
		List<GameObject> hovered = new List<GameObject>();

		void OnEnable() { current = this; }

		void Update()
		{
			if (current == null) current = this;
			if (current != this) return;
			if (data == null) data = new PointerEventData(this);
			Vector2 pos = Input.mousePosition;
			data.delta = pos - data.position;
			data.position = pos;
			Camera cam;
			GameObject hit = Raycast(pos, out cam);

			if (Input.GetMouseButtonDown(0))
			{
				data.pressPosition = pos;
				data.pressEventCamera = cam;
				data.eligibleForClick = true;
				data.pointerPress = Send<IPointerDownHandler>(Handler<IPointerDownHandler>(hit), h => h.OnPointerDown(data));
				if (data.pointerPress == null) data.pointerPress = Handler<IPointerClickHandler>(hit);
				data.pointerDrag = Handler<IDragHandler>(hit);
			}
			if (Input.GetMouseButtonUp(0))
			{
				Send<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
				if (data.pointerPress != null && data.pointerPress == Handler<IPointerClickHandler>(hit) && data.eligibleForClick)
					Send<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
				else if (data.pointerDrag != null && data.dragging)
					Send<IDropHandler>(Handler<IDropHandler>(hit), h => h.OnDrop(data));
				if (data.pointerDrag != null && data.dragging)
					Send<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
				data.pointerPress = data.pointerDrag = null;
				data.dragging = false;
			}

			Hover(hit);

			if (Input.GetMouseButton(0) && data.pointerDrag != null && data.delta != Vector2.zero)
			{
				if (!data.dragging && (pos - data.pressPosition).magnitude >= pixelDragThreshold)
				{
					Send<IBeginDragHandler>(data.pointerDrag, h => h.OnBeginDrag(data));
					data.dragging = true;
				}
				if (data.dragging)
				{
					if (data.pointerPress != data.pointerDrag)
					{
						Send<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
						data.pointerPress = null;
					}
					data.eligibleForClick = false;
					Send<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));
				}
			}
		}

		// Exit to the objects left (the old hit and its parents), enter to those reached.
		void Hover(GameObject hit)
		{
			var chain = new List<GameObject>();
			for (Transform t = hit != null ? hit.transform : null; t != null; t = t.parent) chain.Add(t.gameObject);
			foreach (var go in hovered)
				if (!chain.Contains(go)) Send<IPointerExitHandler>(go, h => h.OnPointerExit(data));
			data.pointerEnter = hit;
			foreach (var go in chain)
				if (!hovered.Contains(go)) Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(data));
			hovered = chain;
		}

		// The active, enabled scripts of go that take the event.
		static List<T> Targets<T>(GameObject go) where T : class
		{
			var list = new List<T>();
			if (go != null)
				foreach (var m in go.GetComponents<MonoBehaviour>())
					if (m is T && m.isActiveAndEnabled) list.Add(m as T);
			return list;
		}

		// The first object from go up its parents that takes the event.
		static GameObject Handler<T>(GameObject go) where T : class
		{
			for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
				if (Targets<T>(t.gameObject).Count > 0) return t.gameObject;
			return null;
		}

		static GameObject Send<T>(GameObject go, Action<T> call) where T : class
		{
			foreach (var h in Targets<T>(go)) call(h);
			return go;
		}

		// Root canvases from lowest sortingOrder up, each walked in hierarchy order: the last hit is on top;
		// where none is hit, the nearest collider seen by a camera with a PhysicsRaycaster.
		GameObject Raycast(Vector2 p, out Camera cam)
		{
			GameObject top = null;
			cam = null;
			var roots = FindObjectsOfType<Canvas>().Where(c => c.transform.parent == null || c.transform.parent.GetComponentInParent<Canvas>() == null);
			foreach (var c in roots.OrderBy(c => c.sortingOrder))
			{
				Camera cc = c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera;
				if (Walk(c.transform, p, cc, true, ref top)) cam = cc;
			}
			RaycastHit h;
			foreach (var r in FindObjectsOfType<PhysicsRaycaster>())
				if (top == null && r.isActiveAndEnabled && Physics.Raycast(r.camera.ScreenPointToRay(p), out h, Mathf.Infinity))
				{
					top = h.collider.gameObject;
					cam = r.camera;
				}
			return top;
		}

		bool Walk(Transform t, Vector2 p, Camera cam, bool root, ref GameObject top)
		{
			Canvas canvas = t.GetComponent<Canvas>();
			if (!t.gameObject.activeSelf || (canvas != null && !canvas.enabled)) return false;
			bool found = !root && t is RectTransform && Hit((RectTransform)t, p, cam);
			if (found) top = t.gameObject;
			for (int i = 0; i < t.childCount; i++)
				found |= Walk(t.GetChild(i), p, cam, false, ref top);
			return found;
		}

		static bool Hit(RectTransform rt, Vector2 p, Camera cam)
		{
			var g = rt.GetComponent<UI.Graphic>();
			if (g != null && (!g.raycastTarget || !g.enabled)) return false;
			var w = new Vector3[4];
			rt.GetWorldCorners(w);
			if (p.x < w.Min(v => v.x) || p.x > w.Max(v => v.x) || p.y < w.Min(v => v.y) || p.y > w.Max(v => v.y)) return false;
			for (Transform t = rt; t != null; t = t.parent)
				foreach (var m in t.GetComponents<MonoBehaviour>())
					if (m is ICanvasRaycastFilter && m.enabled && !((ICanvasRaycastFilter)m).IsRaycastLocationValid(p, cam)) return false;
			return true;
		}
	}
}
