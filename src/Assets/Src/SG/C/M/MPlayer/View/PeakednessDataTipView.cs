/*
 * Shows the peakedness tip as a pop view: it loads the prefab into its container, binds it to the
 * tip data and routes two button clicks to the presenter's share methods. Pausing and continuing
 * the pop hide and show the loaded object, while entering and exiting run the container's appear
 * and disappear.
 */
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using System.Collections.Generic;
using FF.Worker;
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MPlayer.View
{
    class PeakednessDataTipView : BasicPopView<PeakednessDataTipPresenter>
    {
        [Inject(false)]
        PeakednessDataTipVD mPeakednessDataTipVD;

        GameObject mPlayerPeakednessDataTip;

        public PeakednessDataTipView()
            : base()
        {
        }

        protected override void DoPopContinue()
        {
            // Reactivates the prefab hidden by DoPopPause; it relies on DoPopLoad having set it.
            mPlayerPeakednessDataTip.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            string path = "player/prefab/peakednessdatatip";
            // Waits for the prefab to load into Container before the ghost is read as a prefab.
            yield return ResService.LoadPrefab(path, "PeakednessDataTip", ghost, Container, true);
            mPlayerPeakednessDataTip = ghost.AsPrefab();

            PeakednessDataTip comp = mPlayerPeakednessDataTip.GetComponent<PeakednessDataTip>();
            // Binding links the component to the tip data that the presenter fills in
            // OnViewLoaded.
            comp.BindData(mPeakednessDataTipVD);

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() =>
            {
                Presenter.ShareWorld();
            })).Filter((catcher) =>
            {

                // Both handlers watch the same click event, and the filter picks the element name,
                // so only WorldBtn reaches ShareWorld.
                return catcher.ElementName == "WorldBtn";
            });

            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() =>
            {
                Presenter.ShareLegion();
            })).Filter((catcher) =>
            {

                // Only clicks on LegionBtn reach ShareLegion.
                return catcher.ElementName == "LegionBtn";
            });
        }

        protected override void DoPopPause()
        {
            mPlayerPeakednessDataTip.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }
}
