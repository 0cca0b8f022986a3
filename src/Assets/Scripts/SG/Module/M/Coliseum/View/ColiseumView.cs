/*
 * View for the coliseum panel. DoLoadPanel loads the panel prefab, binds it to ColiseumViewData,
 * registers the point position of every FormIndex value, and wires UI events to the presenter by
 * element name. Pause and continue only toggle the panel's active state, while enter and exit play
 * the container's appear and disappear.
 */
using System.Collections.Generic;
using FF.IOC.Injection;
using FF.Event.Observable;
using UnityEngine;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MColiseum.View
{
    class ColiseumView : BasicPanelView<ColiseumPresenter>
    {
        [Inject(false)]
        private ColiseumViewData mViewData;
        
        private GameObject mPanel;

        #region Overrides of BasicPanelView<ColiseumPresenter>

        protected override ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();
            // The prefab is loaded into a resource ghost and read with AsPrefab only after the
            // yield, once loading has finished.
            yield return ResService.LoadPrefab("coliseum/prefab/coliseumpanel", "ColiseumPanel", mGhost,Container);
            mPanel = mGhost.AsPrefab();

            var p = mPanel.GetComponent<ColiseumPanel>();
            p.BindData(mViewData);

            // Each FormIndex value gets its point-position observable, so the panel can place
            // every formation slot.
            foreach (var index in CommonExtensions.GetValues<FormIndex>())
            {
                p.AddPointPos(index, mViewData.TroopSetVD.TroopForm.Form.GetPoint(index).PointPos);
            }

            // Each handler below is narrowed by Filter to one element name, so it ignores clicks
            // on other elements.
            UIEvent.onTabSelected.AddHandler((element, index) => Presenter.SelectTab(index));
            
            // The clicked row's ColiseumPlayerViewData supplies both the player ID and the
            // opponent ID for the challenge.
            UIEvent.onClick.AddHandler((element, data) => Presenter.Challenge(element.GetData<ColiseumPlayerViewData>().PlayerID, element.GetData<ColiseumPlayerViewData>().OpponentID))
                .Filter(catcher => catcher.ElementName == "ChallengeBtn");

            UIEvent.onClick.AddHandler(() => ViewFacade.OpenDesc("COLISEUM_VIEW_DESC_PROMPT_TEXT".GetLan())).Filter(catcher => catcher.ElementName == "InfoBtn");

            UIEvent.onClick.AddHandler(() => Presenter.BuyChallengeTime()).Filter(catcher => catcher.ElementName == "BuyBtn");

            UIEvent.onClick.AddHandler(() => ViewFacade.OpenColiseumRecord()).Filter(catcher => catcher.ElementName == "RecordBtn");

            UIEvent.onClick.AddHandler(() => ViewFacade.OpenColiseumShop()).Filter(catcher => catcher.ElementName == "PointBtn");

            UIEvent.onClick.AddHandler(()=> ViewFacade.OpenColiseumReward()).Filter(catcher => catcher.ElementName == "GainBtn");

            UIEvent.onClick.AddHandler(() => Presenter.RefreshPlayerList()).Filter(catcher => catcher.ElementName == "RefreshBtn");

            UIEvent.onClick.AddHandler((catcher, data) => Presenter.SetForm())
                .Filter(catcher => catcher.ElementName == "ColiseumFormBtn");

            // Clicks that end a drag are ignored, so dragging a point does not also open the
            // soldier selection panel.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                if (!data.dragging)
                {
                    Presenter.OpenSoldierSelectPanel(catcher.GetData<FormPointViewData>());
                }
            }).Filter(catcher => catcher.ElementName == "FormPointVisual");

            // Custom grid events pass the event name, the catcher's point data and the event data
            // cast to FormPointViewData on to OnMoveForm.
            UIEvent.onCustom.AddHandler((catcher, name, data) => Presenter.OnMoveForm(name, catcher.GetData<FormPointViewData>(), (FormPointViewData) data))
                .Filter(catcher => catcher.ElementName == "FormPointGrid");

            UIEvent.onClick.AddHandler((catcher, data) => Presenter.SetMaxPowerForm())
                .Filter(catcher => catcher.ElementName == "MaxPowerBtn");

            UIEvent.onClick.AddHandler(() => Presenter.OpenEquipView()).Filter(catcher=>catcher.ElementName == "EquipBtn");
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<FF.Worker.Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }

        #endregion
    }
}
