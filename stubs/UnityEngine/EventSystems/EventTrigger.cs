// Stand-in for UnityEngine.EventSystems' EventTrigger (engine, not rebuilt): runs the calls that a
// scene wires to a pointer event when the EventSystem sends that event to its object.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Only pointer and drag events exist here, so BeginDrag and EndDrag get different numbers than
	/// in Unity, which also has Scroll, Select, Submit and more.
	/// </summary>
	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, BeginDrag, EndDrag }

	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
		IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
	{
		public class TriggerEvent
		{
			List<Action<BaseEventData>> calls = new List<Action<BaseEventData>>();

			public void AddListener(Action<BaseEventData> call) { calls.Add(call); }
			public void Invoke(BaseEventData data) { foreach (var c in calls.ToArray()) c(data); }
		}

		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		void Run(EventTriggerType id, BaseEventData data)
		{
			foreach (var e in triggers.ToArray())
				if (e.eventID == id) e.callback.Invoke(data);
		}

		public void OnPointerEnter(PointerEventData d) { Run(EventTriggerType.PointerEnter, d); }
		public void OnPointerExit(PointerEventData d) { Run(EventTriggerType.PointerExit, d); }
		public void OnPointerDown(PointerEventData d) { Run(EventTriggerType.PointerDown, d); }
		public void OnPointerUp(PointerEventData d) { Run(EventTriggerType.PointerUp, d); }
		public void OnPointerClick(PointerEventData d) { Run(EventTriggerType.PointerClick, d); }
		public void OnBeginDrag(PointerEventData d) { Run(EventTriggerType.BeginDrag, d); }
		public void OnDrag(PointerEventData d) { Run(EventTriggerType.Drag, d); }
		public void OnEndDrag(PointerEventData d) { Run(EventTriggerType.EndDrag, d); }
		public void OnDrop(PointerEventData d) { Run(EventTriggerType.Drop, d); }
	}
}
