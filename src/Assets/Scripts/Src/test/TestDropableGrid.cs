/*
 * A drop target that makes the dragged object its child, so the drag handler does not snap the
 * object back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TestDropableGrid : MonoBehaviour, IDropHandler
{
    public void OnDrop(PointerEventData eventData)
    {
        GameObject dropObject = eventData.pointerDrag;
        if (dropObject.transform.parent != this.transform)
        {
            dropObject.AddTo(this.gameObject).ResetPosition(Space.Self);
        }
    }
}
