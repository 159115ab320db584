using UnityEngine;

/// <summary>
/// Used for ignoring raycast events on objects. Add this script on the object you want to not receive any RayCastEvents
/// (like OnPointerDown, or any IEventSystemHandler stuff), or it's type does not cause that.
/// </summary>
public class IgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    /// <summary>
    /// Rejecting every point lets raycasts pass through to whatever lies behind.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return false;
    }

}
