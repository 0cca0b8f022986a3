/*
 * Turns a horizontal drag into a switch event. Drag deltas are summed in canvas reference units,
 * and on release a net move beyond 150 fires onDrag2Switch: true for leftward, false for
 * rightward.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class Drag2SwitchPanel : UIVisualElement, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    float mFactor = 1.0f;
    float x;

    public void OnBeginDrag(PointerEventData eventData)
    {
        CanvasScaler canvasScaler = GameObject.Find("Canvas").GetComponent<CanvasScaler>();
        if (canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
        {
            // For example, a reference width of 1080 on a 2160-pixel screen gives 0.5, so a
            // 400-pixel leftward drag sums to -200 and triggers. Other scale modes keep the
            // earlier factor.
            mFactor = canvasScaler.referenceResolution.x / Screen.width;
        }

        x = 0;
    }

    public void OnDrag(PointerEventData eventData)
    {
        x += (eventData.delta * mFactor).x;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (x < -150)
        {
            AccessEvent(e => e.onDrag2Switch.Trigger(this, true));
        }
        else if (x > 150)
        {
            AccessEvent(e => e.onDrag2Switch.Trigger(this, false));
        }
    }
}
