// Stand-in for UnityEngine's Canvas, RenderMode, ICanvasRaycastFilter and RectTransformUtility
// (engine, not rebuilt). Interface positions are screen pixels, whatever the render mode.
namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
		public int sortingOrder;
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	public static class RectTransformUtility
	{
		// The screen point lies on the rectangle's plane at the rectangle's depth.
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
			return true;
		}
	}
}
