/*
 * Defines the set-help popup and its view data. Loading instantiates the prefab and wires clicks.
 * Entering binds the view data to the panel component before the appear transition, and pause and
 * continue toggle the loaded object. The view data holds one observable flag per car model, plus
 * flags for showing the popup and for whether changes are allowed.
 */
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MEscort.View.SetHelp
{
    class EscortSetHelpView : BasicPopView<EscortSetHelpPresenter>
    {
        [Inject(false)]
        EscortSetHelpViewData mViewData;

        GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("escort/prefab/escortsethelppanel", "EscortSetHelpPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();

            // Any element whose name starts with EscortCar is treated as a checkbox. A number
            // taken from the last character of its name goes to OnIndex, which ignores values
            // outside the list.
            UIEvent.onClick.AddHandler((element) => { Presenter.OnIndex(global::System.Convert.ToInt32(element.ElementName.GetLastChar())); }).Filter(element => element.ElementName.StartsWith("EscortCar"));
            UIEvent.onClick.AddHandler(() => { Presenter.SetHelp(); }).Filter(element => element.ElementName == "ConfirmBtn");
            UIEvent.onClick.AddHandler(() => { Presenter.CancelHelp(); }).Filter(element => element.ElementName == "CancelBtn");

            // CloseBtn closes the popup directly, without going through the presenter.
            AddUIClickHandler("CloseBtn", () => { Close(); });
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            mPanel.GetComponent<EscortSetHelpPanel>().BindData(mViewData);
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return (Container.Disappear());
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }

    class EscortSetHelpViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            base.Init();
            this.Title.Value = CommonExtensions.GetLan("ESCORT_SET_HELP_TITLE");
            this.SelectList = NewList<ObsVal<bool>>();
            this.ShowSetHelp = NewVal<bool>(false);
            this.CanSetHelp = NewVal<bool>(false);
        }

        public ObsVal<bool> ShowSetHelp { get; private set; }
        public ObsVal<bool> CanSetHelp { get; private set; }

        public ObsList<ObsVal<bool>> SelectList { get; private set; }

        public void AddNewSelect()
        {
            // Returns nothing; callers reach the new flag as the last element of SelectList.
            SelectList.Add(NewVal<bool>(true));
        }
    }
}
