/*
 * Supplies the grand council's entry configuration and forwards open-state and requirement checks
 * to the injected GrandCouncilProperty. GetEntryList builds a fresh list of entry descriptors and
 * sorts it by entry type. The presenter turns that list into row view data, uses IsMatchOpenLevel
 * to decide whether a row looks enterable, and calls IsOpen when a row is clicked. CampaignAction
 * and the inline lambdas capture services, so their work happens only when an action runs. Start
 * and Stop do nothing, so the service keeps no state beyond its injected collaborators.
 */
using System.Collections;
using System.Collections.Generic;
using FF.IOC.Injection;
using FF.Worker;
using FF.Event;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MBoss;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MPorp;
using Assets.Src.SG.M.MServer;
using System;
using Assets.Src.SG.M.MEquipCampaign;
using Assets.Src.SG.M.MInst;
using Assets.Src.SG.M.MSystemFunction;
using Assets.Src.SG.M.MMergeFightResult;
using Assets.Src.SG.M.MArena;
using Assets.Src.SG.M.MSignIn;
using Assets.Src.SG.System;
using ServerProto.State;

namespace Assets.Src.SG.M.MGrandCouncil
{
	class GrandCouncilService : BasicService
	{
        [Inject(false)]
        private MBossService mBossService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private CampaignService mCampaignService;
        [Inject(false)]
        private PropService mPropService;
        [Inject(false)]
        private GrandCouncilProperty mProperty;
        [Inject(false)]
        private BossServerService mBossServerService;
        [Inject(false)]
        private SystemService mSystemService;
        [Inject(false)]
        private SGViewFacade mViewFacade;
        [Inject(false)]
        private EquipCampaignService mEquipCampaignService;
        [Inject(false)]
        private IntroductionService mInstService;
        [Inject(false)]
        private ServerService mServerService;
        [Inject(false)]
        private SystemFunctionService mSystemFunctionService;
        [Inject(false)]
        private MergeFightResultService mMergeFightResultService;

        protected override IEnumerator<Yieldable> Start()
        {
            yield break;
        }

        protected override void Stop()
        {
        }

        /// <summary>
        /// New entry objects are built on every call, so callers can keep or change the returned
        /// list without affecting later calls.
        /// </summary>
        public List<GrandCouncilEntry> GetEntryList()
		{
			var basicEntryList = new List<GrandCouncilEntry>()
			{
                #region DATA
				// 战役
				new GrandCouncilEntry() {
					// Each entry pairs a display name and EntryType with the view code the
					// presenter opens. EQUIP_CAMPAIGN has no ViewKey because the presenter opens
					// it through a dedicated call. The presenter opens GENERAL with a fixed
					// parameter of 0 rather than one taken from ViewParams.
					Name = "CAMPAIGN",
					EntryType = GrandCouncilEntryType.CAMPAIGN,
					ViewKey = "CAMPAIGN_CHAPTER",
					OpenFuncType = FunctionType.CAMPAIGN,
					ViewParams = new List<object>() { "Chapter_1_7" },
					ActionDispatcher = CampaignAction(1106),
				},
				new GrandCouncilEntry() {
					Name = "LEGION_CAMPAIGN",
					EntryType = GrandCouncilEntryType.LEGION_CAMPAIGN,
					ViewKey = "LEGION_CAMPAIGN",
					OpenFuncType = FunctionType.LEGION_CAMPAIGN,
					ViewParams = new List<object>() { "Chapter_1_7" },
				},
				// 训练
				new GrandCouncilEntry() {
					Name = "GENERAL",
					EntryType = GrandCouncilEntryType.GENERAL,
					ViewKey = "GENERAL_DETAIL",
					ViewParams = new List<object>() {0},
					OpenFuncType = FunctionType.GENERAL,
					ActionDispatcher = CustomAction(() => mPropService.UsePropByType(908)),
				},
				// 重铸
				new GrandCouncilEntry() {
					Name = "EQUIP_SMITH",
					EntryType = GrandCouncilEntryType.EQUIP_SMITH,
					ViewKey = "EQUIP_SMITH",
					OpenFuncType = FunctionType.EQUIP_SMITH,
				},	
				// 璇玑
				new GrandCouncilEntry() {
					Name = "EQUIP_CAMPAIGN",
					EntryType = GrandCouncilEntryType.EQUIP_CAMPAIGN,
					OpenFuncType = FunctionType.EQUIP_CAMPAIGN,
				},
				// 签到
				new GrandCouncilEntry() {
					Name = "SIGNIN",
					EntryType = GrandCouncilEntryType.SIGNIN,
					ViewKey = "SIGNIN",
					OpenFuncType = FunctionType.SIGN_IN,
					ActionDispatcher = CustomAction(()=> ViewFacade.GetSignInInfo()),
				},


			#endregion
            };
			
			// Sorting by EntryType makes the display order follow the enum's underlying values
			// rather than the order written above; for example, if SIGNIN had a lower enum value
			// than CAMPAIGN it would be listed first.
			basicEntryList.Sort((A, B) => A.EntryType.CompareTo(B.EntryType));

			return basicEntryList;
		}

		/// <summary>
		/// Returns an action that looks the campaign up by ID each time it runs, so the open state
		/// is read at click time: an open campaign shows its section map, and a closed one shows
		/// its open description as a prompt.
		/// </summary>
		GrandCouncilAction CampaignAction(int campaignID)
		{
			return CustomAction(() => 
			{
				var campaign = mCampaignService.Campaign(campaignID);
				if (campaign.IsOpen.Value)
				{ 
					mViewFacade.OpenCampaignSectionView(campaign.MapName);
				}
				else
				{
					mViewFacade.OpenPrompt(campaign.OpenDesc.Value); 
				}
			});
		}

        #region PROPERTY
        /// <summary>
        /// Each requirement check below is a one-line pass-through to GrandCouncilProperty, which
        /// holds the actual rules, so changing a check means changing that property rather than
        /// this service.
        /// </summary>
        public bool DemandPlayerLevel(int level)
        {
            return mProperty.DemandPlayerLevel(level);
        }

        public bool DemandPropNum(int itemID, int itemNum)
        {
            return mProperty.DemandPropNum(itemID, itemNum);
        }
        public bool DemandVipLevel(int level)
        {
            return mProperty.DemandVipLevel(level);
        }

        public bool DemandStaminaLimit()
        {
            return mProperty.DemandStaminaLimit();
        }


        public bool DemandCampaignMission(int campaignMissionID)
		{
			return mProperty.DemandCampaignMission(campaignMissionID);
		}
		

		public bool DemandCampaignHard(int campaignID, int campaignMissionID)
		{
			return mProperty.DemandCampaignHard(campaignID, campaignMissionID);
		}
		

		public bool DemandBossPass(int bossID)
		{
			return mProperty.DemandBossPass(bossID);
		}

		public bool DemandBagFull()
		{
			return mProperty.DemandBagFull();
		}

        public bool DemandBelowLayerFinished(int level)
        {
            return mProperty.DemandBelowLayerFinished(level);
        }

        /// <summary>
        /// The presenter checks this when a row is clicked; a false result shows the row's demand
        /// tip instead of opening a view.
        /// </summary>
        public bool IsOpen(GrandCouncilEntryType funcID)
        {
            return mProperty.IsOpen(funcID);
        }
       
        /// <summary>
        /// Feeds each row's CanEntry flag, which also decides whether the row shows its demand
        /// text.
        /// </summary>
        public bool IsMatchOpenLevel(GrandCouncilEntryType funcID)
        {
            return mProperty.IsMatchOpenLevel(funcID);
        }


        #endregion



    }
}
