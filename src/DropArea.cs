/*
 * Makes a UI object a drop target that accepts a dragged object only when its tag exactly equals
 * compatibleTags. A drop restores the container's colour, calls the overridable DroppedInside or
 * DroppedOutside hook and then raises the matching static event. Hovering while dragging a
 * compatible item calls OnEnter, while leaving calls OnExit whether or not the item was
 * compatible.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropArea : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public delegate void OnSuccesfulDrop(GameObject droppedItem);
    public static event OnSuccesfulDrop SuccesfulDrop;

    public delegate void OnUnSuccesfulDrop(GameObject droppedItem);
    public static event OnUnSuccesfulDrop UnSuccesfulDrop;

    public Image containerImage;
    Color normalColor;
    public Color highlightColor = Color.yellow;
    public string compatibleTags = string.Empty;

    #region built-in methods
    public void OnEnable()
    {
        // The colour read at enable time is the one OnDrop restores, so containerImage must be
        // assigned before the area is enabled.
        normalColor = containerImage.color;
    }
    #endregion


    #region IDropHandler implementation
    public void OnDrop(PointerEventData data)
    {
        //set back color
        containerImage.color = normalColor;

        bool isCompatible = IsItemCompatible(data);

        if (isCompatible == true)
        {
            DroppedInside(data.pointerDrag.gameObject);
            // These events are static, so every subscriber hears drops from all drop areas and
            // must use the passed object to tell them apart.
            SuccesfulDrop?.Invoke(data.pointerDrag);
        }
        else
        {
            DroppedOutside(data.pointerDrag.gameObject);
            UnSuccesfulDrop?.Invoke(data.pointerDrag);
        }
    }
    #endregion

    public virtual void DroppedInside(GameObject thisItem)
    {
        
    }

    public virtual void DroppedOutside(GameObject thisItem)
    {

    }

    public virtual void OnEnter()
    {
        
    }

    public virtual void OnExit()
    {
        
    }

    #region IPointerEnterHandler implementation

    public void OnPointerEnter(PointerEventData data)
    {
        if (data.dragging)
        {
            bool isCompatible = IsItemCompatible(data);

            if (isCompatible == true)
            {
                OnEnter();
            }
        }
    }

    #endregion

    bool IsItemCompatible(PointerEventData data)
    {
        // Only one tag is compared, by exact string equality, so listing several tags in
        // compatibleTags never matches.
        if (data.pointerDrag.gameObject.tag == compatibleTags)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    #region IPointerExitHandler implementation

    public void OnPointerExit(PointerEventData data)
    {
        // Exit is reported for any pointer, dragging or not, so OnExit can run without a preceding
        // OnEnter.
        OnExit();
    }

    #endregion

}
