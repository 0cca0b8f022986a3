/*
 * Shows the power change panel. DoLoad loads the prefab under Container, has PowerPresenter fill
 * the injected PowerViewData from the two values passed in args, binds that data to the PowerPanel
 * component and closes the view on the custom event EVENT_ON_CLOSE. DoPause and DoContinue only
 * toggle the loaded panel, which is null until DoLoad assigns it.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.View.Power
{
    class PowerView : BasicView<PowerPresenter>
    {
        [Inject]
        private ResService mResService;
        [Inject]
        private PowerViewData mPVD;

        protected override bool BlockInteractionOnInOut { get { return false; } }

        private GameObject powerPanel;

        protected override void DoContinue()
        {
            powerPanel.SetActive(true);
        }

        protected override void DoPause()
        {
            powerPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return mResService.LoadPrefab("player/prefab/powerpanel", "PowerPanel", ghost, Container, true);
            powerPanel = ghost.AsPrefab();

            // args[0] and args[1] are the old and new power and must be boxed long values, because
            // unboxing a boxed int as long throws InvalidCastException. The data is filled before
            // the panel binds to it.
            Presenter.UpdateInfo((long)args[0], (long)args[1]);

            PowerPanel panel = powerPanel.GetComponent<PowerPanel>();
            panel.BindData(mPVD);

            UIEvent.onCustom.AddHandler(() => { Close(); })
                .Filter((source, name) => { return name == "EVENT_ON_CLOSE"; });
        }

        protected override void DoUnload()
        {

        }
    }

    class PowerViewData : ViewData
    {
        public ObsVal<string> Alter { get; private set; }
        public ObsList<string> OldPower { get; private set; }
        public ObsList<string> NewPower { get; private set; }

        /// <summary>
        /// Alter starts as an empty string and both digit lists start empty until
        /// PowerPresenter.UpdateInfo runs.
        /// </summary>
        protected override void Init()
        {
            Alter = NewVal(string.Empty);
            OldPower = NewList<string>();
            NewPower = NewList<string>();
        }
    }
}
