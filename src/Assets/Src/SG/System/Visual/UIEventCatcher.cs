/*
 * Forwards Unity pointer down, up and click callbacks to the matching UIEventAgent event, passing
 * itself and the event data as the source; when no container view is found, AccessEvent drops the
 * event.
 */
using UnityEngine.EventSystems;

namespace Assets.Src.SG.System.Visual
{
    /// <summary>
    /// 捕获指针事件并交给所在视图的 UIEventAgent (onDown / onUp / onClick)，事件源为本元素
    /// </summary>
    public class UIEventCatcher : UIVisualElement, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        public void OnPointerDown(PointerEventData eventData)
        {
            AccessEvent(e => e.onDown.Trigger(this, eventData));
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            AccessEvent(e => e.onUp.Trigger(this, eventData));
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AccessEvent(e => e.onClick.Trigger(this, eventData));
        }
    }
}
