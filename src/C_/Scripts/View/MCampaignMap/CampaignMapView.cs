/*
 * Loads the campaign map panel prefab into the view container, binds it to the injected
 * CampaignMapViewData, and routes clicks to CampaignMapPresenter. Clicks are told apart by the
 * element name of the clicked visual element, and the level and reward handlers read the view data
 * stored on that element. Entering slides the container in from the bottom, and pausing hides the
 * panel until the view continues.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MCampaignMap.Map
{
    class CampaignMapView : BasicView<CampaignMapPresenter>
    {
		[Inject]
		CampaignMapViewData mViewData;
		[Inject]
		CampaignService mCampaignService;

        GameObject mCampaignMapPanel;
        const string mapPath = "campaignmap/texture/map/{0}";
  
		protected override IEnumerator<Yieldable> DoLoad(object[] args)
        {
            var pGhost = NewResGhost();
            yield return ResService.LoadPrefab("campaignmap/prefab/campaignmappanel", "CampaignMapPanel", pGhost, Container);
            mCampaignMapPanel = pGhost.AsPrefab();
            // The panel must be loaded and bound before any click handler below can fire on its
            // elements.
            mCampaignMapPanel.GetComponent<CampaignMapPanel>().BindData(mViewData);

			UIEvent.onClick.AddHandler(() =>
			{
			    Close();
			}).Filter((UIVisualElement catcher) =>
			{
			    return catcher.ElementName == "CloseButton";
			});
			UIEvent.onClick.AddHandler((UIVisualElement element) =>
			{
				// Level items carry their CampaignLevelViewData, whose ItemID picks the level to
				// open.
				Presenter.OpenLevel(element.GetData<CampaignLevelViewData>().ItemID);
			}).Filter((UIVisualElement catcher) =>
			{
				return catcher.ElementName == "CampaignItem";
			});
			UIEvent.onClick.AddHandler((UIVisualElement element) =>
			{
				// The box data's ActionType is cast to the reward action type passed on to the
				// presenter.
				Presenter.GainChallengeReward((Server.Enum.CampaignActionType)element.GetData<CampaignBoxViewData>().ActionType);
			}).Filter((UIVisualElement catcher) =>
			{
				return catcher.ElementName == "GainRewardButton";
			});
			UIEvent.onClick.AddHandler(() =>
			{
				Presenter.BuyEquipChallengeTime();
			}).Filter((UIVisualElement catcher) =>
			{
				return catcher.ElementName == "BuyButton";
			});
        }

		protected override void DoUnload()
		{
		}

		protected override IEnumerator<Yieldable> DoEnter(object[] args)
		{   
            yield return Container.Appear(AppearType.SHIFT_IN_FROM_BOTTOM);
        }

        protected override IEnumerator<Yieldable> DoExit()
		{                       
            yield return Container.Disappear();            
		}

        protected override void DoPause()
        {              
			mCampaignMapPanel.SetActive (false);
		}

        protected override void DoContinue()
        {
			mCampaignMapPanel.SetActive (true);
		}
	}
}
