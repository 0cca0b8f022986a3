/*
 * Hosts the treasure box panel: it loads the panel prefab into the container, has the presenter
 * fill GeneralBoxViewData, binds the panel to that data and routes button clicks to presenter
 * calls by element name. Pause and continue only toggle the loaded panel object, so they depend on
 * DoLoadPanel having run first.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralBoxView : BasicPanelView<GeneralBoxPresenter>
    {
        [Inject(false)]
        private GeneralBoxViewData mGBVD = null;

        private GameObject generalBoxPanel;

        /// <summary>
        /// The title comes from the view data, whose Init sets it from a localized string.
        /// </summary>
        protected override ObsVal<String> PanelTitle
        {
            get
            {
                return mGBVD.Title;
            }
        }

        protected override void DoContinuePanel()
        {
            generalBoxPanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            generalBoxPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            // Yields the container's appear step so the panel lifecycle waits on it; DoExitPanel
            // does the same with disappear.
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("general/prefab/generalboxpanel", "GeneralBoxPanel", ghost, Container, true);
            generalBoxPanel = ghost.AsPrefab();
            // UpdateInfo runs before BindData, so the panel is bound to filled values, including
            // the grid IDs that the award click reads back.
            Presenter.UpdateInfo();
            GeneralBoxPanel panel = generalBoxPanel.GetComponent<GeneralBoxPanel>();
            panel.BindData(mGBVD);
            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                ViewFacade.OpenDesc(CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_TIPS"));
            })).Filter(catcher => catcher.ElementName == "InfoBtn");
            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                Presenter.OpenGeneral();
            })).Filter(catcher => catcher.ElementName == "GeneralBtn");
            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                // UpdateInfo set the clicked grid's ID to its position, so that ID is passed on as
                // the place index.
                Presenter.ClickPlace((Int32)catcher.GetData<AwardGridViewData>().ItemGrid.ID.Value);
            })).Filter(catcher => catcher.ElementName == "GeneralBoxAward");
            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                Presenter.OpenBoxByCoin();
            })).Filter(catcher => catcher.ElementName == "CoinBtn");
            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                Presenter.OpenBoxByGold();
            })).Filter(catcher => catcher.ElementName == "GoldBtn");
            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                Presenter.OpenBoxByAdvance();
            })).Filter(catcher => catcher.ElementName == "AdvanceBtn");
            ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() =>
            {
                // Uses the parameterless AddHandler form, since this handler needs neither the
                // catcher nor the event data.
                Presenter.OpenLuckTip();
            })).Filter(catcher => catcher.ElementName == "LuckTipBtn");
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
