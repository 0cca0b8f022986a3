/*
 * Moves a route tag along a travel route. BindData binds the tag's icon and text, and ties its
 * position to the route's schedule value.
 */
using Assets.Src.SG.M.MWorld.View;
using FF.Unity.Visula;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming



namespace Assets.Src.SG.M.MWorld.Visual
{
    class TravelRouteTagVisual : MonoBehaviour
    {
        [SerializeField]
        private RectTransform trans;

        [SerializeField]
        private Text text;

        [SerializeField]
        private Image iconImage;

        private TravelRouteViewData mViewData;

        private OverseasPanel mOverseasPanel;

        public void BindData(TravelRouteViewData vd, OverseasPanel overseasPanel)
        {
            mViewData       = vd;
            mOverseasPanel  = overseasPanel;
            this.Bind(vd.Schedule, v => UpdateSchedule((float)v));
            iconImage.BindSpriteName(vd.TagIconName);
            text.BindText(vd.TagText);
        }

        /// <summary>
        /// Places the tag by linear interpolation between the centres of the two place rects:
        /// schedule 0 is P1, 1 is P2, and 0.5 is the midpoint. The segment is read on each call, so
        /// a changed segment only shows at the next schedule update.
        /// </summary>
        private void UpdateSchedule(float schedule)
        {
            var segment     = mViewData.Segment.Value;
            Vector2 p1      = mOverseasPanel.GetPlaceRect(segment.P1).center;
            Vector2 p2      = mOverseasPanel.GetPlaceRect(segment.P2).center;

            Vector2 res     = Vector2.Lerp(p1, p2, schedule);
            trans.anchoredPosition = res;
        }
    }
}
