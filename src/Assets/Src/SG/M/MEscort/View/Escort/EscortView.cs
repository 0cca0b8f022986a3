/*
 * Loads the escort panel prefab into the container and binds it to the injected EscortViewData. It
 * then sends named UI clicks to EscortPresenter or ViewFacade. Pausing and continuing hide and
 * show the panel object, and entering and exiting play the container's appear and disappear
 * animations.
 */
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MEscort.View.Escort
{
    internal class EscortView : BasicPanelView<EscortPresenter>
    {
        [Inject]
        EscortViewData mViewData;

        GameObject mPanel;

        /// <summary>
        /// The panel title is taken from the view data's Title, which EscortViewData.Init fills
        /// from a language key.
        /// </summary>
        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab("escort/prefab/escortpanel", "EscortPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<EscortPanel>().BindData(mViewData);

            // Each handler is filtered by element name. The car and gain panels pass the clicked
            // element's bound view data to the presenter.
            UIEvent.onClick.AddHandler(() => { ViewFacade.OpenEscortSetHelp(); }).Filter(e => e.ElementName == "SetHelpBtn");
            UIEvent.onClick.AddHandler((UIVisualElement e) => { Presenter.OpenEscortRob(e.GetData<EscortCarViewData>()); }).Filter(e => e.ElementName == "EscortCarPanel");
            UIEvent.onClick.AddHandler((UIVisualElement e) => { Presenter.OpenGain(e.GetData<EscortGainViewData>()); }).Filter(e => e.ElementName == "EscortGainPanel");
            UIEvent.onClick.AddHandler(()=> { Presenter.OpenEscortSelectCar(); }).Filter(e => e.ElementName == "SelectCarBtn");
            UIEvent.onClick.AddHandler(()=> { Presenter.SpeedUp(); }).Filter(e => e.ElementName == "QuickBtn");
            // Clicking the own car requests a speed-up, the same as QuickBtn does.
            UIEvent.onClick.AddHandler(()=> { Presenter.SpeedUp(); }).Filter(e => e.ElementName == "MyselfCar");
            UIEvent.onClick.AddHandler(()=> { Presenter.Refresh(); }).Filter(e => e.ElementName == "RefreshBtn");
        }

        protected override void DoContinuePanel()
        {
            // The prefab object is kept and shown again rather than reloaded.
            this.mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            this.mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
