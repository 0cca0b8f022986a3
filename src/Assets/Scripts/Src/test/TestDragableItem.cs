/*
 * Lets a UI element be dragged with the pointer, and snaps it back to where it started unless a
 * drop handler gave it a new parent during the drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TestDragableItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Transform mStartParent;
    private Vector3 mStartPosition;
    private float mFactor = 1.0f;

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Turning off raycast blocking lets the pointer reach the drop target under the dragged
        // item, so that target can receive the drop.
        this.GetComponent<CanvasGroup>().blocksRaycasts = false;
        mStartParent = this.transform.parent;
        mStartPosition = this.transform.position;

        //如果是大尺寸的UI（Expand）, 需要计算相对的拖拽的比值.
        CanvasScaler scaler = GameObject.Find("Canvas").GetComponent<CanvasScaler>();
        if(scaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
        {
            // Converts pointer deltas in screen pixels to canvas units. For example, a reference
            // width of 720 on a 1080-pixel-wide screen gives a factor of about 0.67.
            mFactor = scaler.referenceResolution.x / Screen.width;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        this.transform.localPosition += (Vector3)(eventData.delta * mFactor);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        this.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // If the parent is unchanged, no drop target took the item, so it returns to its start
        // position.
        if(this.transform.parent == mStartParent)
        {
            this.transform.position = mStartPosition;
        }

        mStartParent = null;
    }
}
