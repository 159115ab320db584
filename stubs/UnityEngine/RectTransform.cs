// Stand-in for UnityEngine's RectTransform (engine, not rebuilt): an interface object's rectangle, in screen pixels.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

		// Bottom-left, top-left, top-right, bottom-right, in world space.
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray[0] = TransformPoint(r.xMin, r.yMin, 0f);
			fourCornersArray[1] = TransformPoint(r.xMin, r.yMax, 0f);
			fourCornersArray[2] = TransformPoint(r.xMax, r.yMax, 0f);
			fourCornersArray[3] = TransformPoint(r.xMax, r.yMin, 0f);
		}
	}
}
