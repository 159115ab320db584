// Stand-in for UnityEngine.EventSystems' BaseEventData and PointerEventData (engine, not rebuilt):
// the pointer state that the EventSystem hands to the handlers.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position, delta, pressPosition;
		public GameObject pointerEnter, pointerPress, pointerDrag;
		public Camera pressEventCamera;
		public bool dragging, eligibleForClick;

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}
}
