/*
 * Draws a travel route as a rect anchored at P1 and rotated towards P2, with a width equal to
 * their distance. The rect is filled with arrow clones that share one sprite animation. Whenever
 * the bound segment changes, the rect is moved, rotated and resized, but the arrows are built only
 * on the first update.
 */
using System;
using Assets.Src.SG.M.MWorld.View;
using FF.Event.Observable;
using FF.Unity;
using FF.Unity.Visula;
using UnityEngine;

namespace Assets.Src.SG.M.MWorld.Visual
{
    class TravelRouteVisual : MonoBehaviour

    {
        /// <summary>
        /// Width of one full arrow strip in the same units as the place rects.
        /// </summary>
        private const float SINGLE_ARROWS_WIDTH = 720;

        [SerializeField]
        private RectTransform trans;

        [SerializeField]
        private TravelRouteArrows arrowsPrototype;

        [SerializeField]
        private FFUISpriteAnime anime;

        private TravelRouteViewData mViewData;

        private OverseasPanel mOverseasPanel;

        private bool mArrowsInited;

        public void BindData(TravelRouteViewData vd, OverseasPanel overseasPanel)
        {
            mViewData       = vd;
            mOverseasPanel  = overseasPanel;
            Action<ObsVal<Assets.Src.Core.Common.PosSegment>> binder = v => UpdateTrans();
            this.Bind(vd.Segment, binder);
        }

        /// <summary>
        /// With d = 1800, total is 2.5: two strips 720 wide plus one flexible strip that fills the
        /// rest. With d = 1440, total is exactly 2, so no filler strip is added.
        /// </summary>
        private void InitArrows(float d)
        {
            var total           = d / SINGLE_ARROWS_WIDTH; 
            var eachCount       = (int)total;
            for(var i = 0; i < eachCount; i++)
            {
                var arrow               = arrowsPrototype.Clone().SetActive(true).AddGOTo(gameObject, true);
                arrow.LayoutElement.minWidth = SINGLE_ARROWS_WIDTH;
                anime.AddImage(arrow.Image);
            }
            if(total > eachCount)
            {
                var arrow               = arrowsPrototype.Clone().SetActive(true).AddGOTo(gameObject, true);
                arrow.LayoutElement.flexibleWidth = 1;
                anime.AddImage(arrow.Image);
            }
            anime.Play();
        }

        private void UpdateTrans()
        {
            // Both ends are the centres of the places' rects, taken from OverseasPanel.
            var segment     = mViewData.Segment.Value;
            var p1          = mOverseasPanel.GetPlaceRect(segment.P1).center;
            var p2          = mOverseasPanel.GetPlaceRect(segment.P2).center;

            var angle       = VisualUtils.Angle2D(p1, p2);
            trans.anchoredPosition = p2;
            // The rect turns by the angle from p1 to p2, so its width runs along the route.
            trans.eulerAngles= new Vector3(0, 0 ,angle);

            var d           = Vector2.Distance(p2, p1);
            trans.SetSizeDeltaX(d);
            // This assignment overrides the earlier one, so the rect ends anchored at p1.
            trans.anchoredPosition = p1;

            // Arrows are built once for the first segment length; later changes resize the rect
            // but do not add or remove strips.
            if(!mArrowsInited)
            {
                InitArrows(d);
                mArrowsInited   = true;
            }
        }

    }
}
