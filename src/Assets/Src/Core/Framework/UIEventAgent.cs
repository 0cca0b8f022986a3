/*
 * Declares the UI interaction events a view can raise, each carrying the UIVisualElement that
 * produced it first: pointer, drag, scroll and move events with Unity event data, plus custom,
 * tab, scroll-to-end, href and animation-end events. Each readonly field is created in the
 * constructor through the base class's InitEvent, which also registers it. That registration lets
 * the group enable, disable and dispose every event together.
 */
using UnityEngine.EventSystems;

using FF.Event;

using Assets.Src.SG.System.Visual;

namespace Assets.Src.Core.Framework {
    public class UIEventAgent : EventGroup {

        public readonly Event<UIVisualElement, PointerEventData> onDown;
        public readonly Event<UIVisualElement, PointerEventData> onUp;
        public readonly Event<UIVisualElement, PointerEventData> onClick;
        public readonly Event<UIVisualElement, PointerEventData> onBeginDrag;
        public readonly Event<UIVisualElement, PointerEventData> onDrag;
        public readonly Event<UIVisualElement, PointerEventData> onDrop;
        public readonly Event<UIVisualElement, PointerEventData> onEndDrag;
        public readonly Event<UIVisualElement, PointerEventData> onScroll;
        public readonly Event<UIVisualElement, AxisEventData> onMove;

        public readonly Event<UIVisualElement, string, object> onCustom;

        public readonly Event<UIVisualElement, int> onTabWillSelect;
        public readonly Event<UIVisualElement, int> onTabSelected;

        public readonly Event<UIVisualElement, bool> onDrag2Switch;

        public readonly Event<UIVisualElement, float> onScrollToEnd;

        public readonly Event<UIVisualElement, string, object> onHrefClick; //href 点击

        public readonly Event<UIVisualElement> onGroupWarAnimeEnd; //攻防动画播放完成

        /// <summary>
        /// Every declared event needs an InitEvent call here. One left out stays null and is
        /// skipped by the group's Enabled switch and Dispose.
        /// </summary>
        public UIEventAgent() {
            InitEvent(out onDown);
            InitEvent(out onUp);
            InitEvent(out onClick);
            InitEvent(out onBeginDrag);
            InitEvent(out onDrag);
            InitEvent(out onDrop);
            InitEvent(out onEndDrag);
            InitEvent(out onScroll);
            InitEvent(out onMove);

            InitEvent(out onCustom);

            InitEvent(out onTabWillSelect);
            InitEvent(out onTabSelected);
            InitEvent(out onScrollToEnd);
            InitEvent(out onHrefClick);
            InitEvent(out onDrag2Switch);
            InitEvent(out onGroupWarAnimeEnd);
        }
    }
}
