/*
 * Shows a detection report as a panel. Loading instantiates the report prefab under the container,
 * binds the injected ReportViewData to its panel component, and registers click handlers that
 * forward named elements to the presenter. Pause and continue hide or show the loaded panel
 * object, while enter and exit run the container's appear and disappear transitions. Loading must
 * finish before pause or continue is called, since both use the panel object it stores.
 */
using Assets.Src.SG.System;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using FF.Worker;


namespace Assets.Src.SG.M.MCommon.Report.View.Detect
{
    class DetectReportView : BasicPanelView<DetectReportPresenter>
    {

        #region data

        /// <summary>
        /// Injected data bound to the prefab's panel, which also supplies the window title.
        /// </summary>
        [Inject]
        ReportViewData mViewData;

        #endregion

        #region temp ele

        /// <summary>
        /// The instantiated prefab, set in DoLoadPanel and null until loading finishes.
        /// </summary>
        GameObject mPanel;

        #endregion

        #region properties
        
        /// <summary>
        /// The title observable is returned directly, so later changes to it update the window
        /// title.
        /// </summary>
        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }


        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            // Waits for the prefab to be loaded into the ghost under Container; only then can the
            // instance be read from it.
            yield return ResService.LoadPrefab("common/prefab/report/detectreportpanel", "DetectReportPanel", mGhost, Container, true);

            mPanel = mGhost.AsPrefab();

            // The prefab must carry a DetectReportPanel component. Binding hands it the shared
            // view data before any click handler exists.
            DetectReportPanel _panel = mPanel.GetComponent<DetectReportPanel>();
            _panel.BindData(mViewData);

            AddUIListener();
        }


        /// <summary>
        /// Each handler is registered on every UI click, but its filter lets through only the
        /// element with the matching name. Renaming an element in the prefab therefore disconnects
        /// its action without any error.
        /// </summary>
        void AddUIListener()
        {
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.DeleteRecord();
            })
                .Filter((UIVisualElement element) => element.ElementName == "DeleteBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OpenSendToChatPanel();
            })
                .Filter((UIVisualElement element) => element.ElementName == "SendChatBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.PlayReport();
            })
                .Filter((UIVisualElement element) => element.ElementName == "PlayBtn");

            // A click on the send-to-chat panel element itself closes that panel.
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.CloseSendToChatPanel();
            })
                .Filter((UIVisualElement element) => element.ElementName == "ReportSendToChatPanel");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.SendToLegionChannel();
            })
                .Filter((UIVisualElement element) => element.ElementName == "LegionChannelBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.SendToWorldChannel();
            })
                .Filter((UIVisualElement element) => element.ElementName == "WorldChannelBtn");


            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.WriteMail();
            })
                .Filter((UIVisualElement element) => element.ElementName == "WriteMailBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.AttackPlace();
            })
                .Filter((UIVisualElement element) => element.ElementName == "AttackBtn");

            // The mine image and the city element both carry an observable position as their data,
            // and clicking either goes to that position. The element's data must be of that type,
            // or GetData cannot supply it.
            UIEvent.onClick.AddHandler((UIVisualElement e) =>
             {
                 Presenter.GoToPlace(e.GetData<ObsVal<FF.Common.Pos>>().Value);
             })
                .Filter((UIVisualElement element) => element.ElementName.IsIn("MineImg", "City"));
        }

        #endregion

        #region extents

        /// <summary>
        /// Reactivates the panel object hidden by DoPausePanel.
        /// </summary>
        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }


        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            // Runs the container's appear transition with no animation type.
            yield return Container.Appear(AppearType.NONE);
        }


        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }


        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }


        /// <summary>
        /// There is nothing to release here.
        /// </summary>
        protected override void DoUnloadPanel()
        {
           
        }

        #endregion

    }
}
