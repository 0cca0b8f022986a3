/*
 * Shows the campaign reward popup. DoPopLoad loads the reward panel prefab into the container and
 * binds it to the view data injected here, which the presenter also fills. Clicks are routed by
 * element name: CloseButton closes the popup and RewardButton calls the presenter's GainReward.
 * Entering and exiting play the container's appear and disappear. Pausing hides the panel until
 * the popup continues.
 */
using System.Collections.Generic;
using DG.Tweening;
using FF.Event;
using FF.IOC;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.Server.Enum;
using IOC = FF.IOC.Injection;

namespace Assets.Src.SG.M.MCampaignMap.Reward
{
    internal class CampaignRewardView : BasicPopView<CampaignRewardPresenter>
    {
        [IOC.Inject]
        private CampaignRewardViewData mViewData;
        private GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {            
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("campaignmap/prefab/campaignrewardpanel", "CampaignRewardPanel", ghost, this.Container, true);
            // mPanel is set only here, and DoPopPause and DoPopContinue use it, so they need this
            // load step to have finished.
            mPanel = ghost.AsPrefab();            
            mPanel.GetComponent<CampaignRewardPanel>().BindData(mViewData);

            ((EventFilter<UIVisualElement>)this.UIEvent.onClick.AddHandler(() =>
            {
                Close();
            })).Filter((catcher) => { return (catcher.ElementName == "CloseButton"); });

            ((EventFilter<UIVisualElement>)this.UIEvent.onClick.AddHandler(() =>
            {
                this.Presenter.GainReward();
            })).Filter((catcher) => { return (catcher.ElementName == "RewardButton"); });
        }
        
        protected override void DoUnload()
        {
            
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return this.Container.Appear(AppearType.NONE);
        }
        
        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return this.Container.Disappear();
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }
    }
}
