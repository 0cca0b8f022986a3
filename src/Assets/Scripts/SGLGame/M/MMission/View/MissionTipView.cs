/*
 * Shows the mission tip as a popup over a container. DoPopLoad loads the panel prefab, binds it to
 * the shared tip view data and routes clicks on ItemGrid elements to the presenter, while pause
 * and continue only hide and show that panel.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using UnityEngine;


namespace Assets.Src.SG.M.MMission.View
{
    internal class MissionTipView : BasicPopView<MissionTipPresenter>
    {
        [Inject(false)]
        private MissionTipViewData mMissionTipViewData;

        private GameObject missionTipPanel;
        protected override void DoPopContinue()
        {
            missionTipPanel.SetActive(true);
        }

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoEnter(object[] args)
        {
            // Enter and exit only play the container's appear and disappear, with appear type NONE
            // on enter.
            yield return Container.Appear(AppearType.NONE);
        }

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("mission/prefab/missiontippanel", "MissionTipPanel", ghost, Container);
            // The loaded instance is kept because pause and continue toggle it; both assume
            // DoPopLoad has already run.
            missionTipPanel = ghost.AsPrefab();

            missionTipPanel.GetComponent<MissionTipPanel>().BindData(mMissionTipViewData);
            // The filter passes only clicks from elements named ItemGrid, whose attached data must
            // be a MissionAwardItemViewData.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.OpenCommonTipsView(catcher.GetData<MissionAwardItemViewData>());
            }).Filter(catcher => catcher.ElementName == "ItemGrid");
        }

        protected override void DoPopPause()
        {
            missionTipPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
