/*
 * Drives the campaign-level challenge pop-up for normal and legion campaigns. OnViewInit loads the
 * default formation point positions. OnViewEntered reads the level id and legion flag from args.
 * For normal levels it fills the view data at once. For legion levels, OnViewActivated requests
 * the level data and subscribes to the change event, and the handler refills the view data.
 * Challenge and OpenCampaignHangUp check resources, star count and VIP level, then close this view
 * and open the troop view. OnViewDeactivate resets the formation points and unsubscribes.
 */
namespace Assets.Src.SG.M.MCampaignMap.Challenge
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCampaign;
    using Assets.Src.SG.M.MCampaign.Domain;
    using Assets.Src.SG.M.MForm;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.M.MLegionCampaign;
    using Assets.Src.SG.M.MLegionCampaign.Domain;
    using Assets.Src.SG.M.MNpc.Domain;
    using Assets.Src.SG.M.MResources;
    using Assets.Src.SG.M.MVip;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System;
    using FF.Event;
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using global::System;
    using global::System.Runtime.CompilerServices;

    internal class CampaignMapChallengePresenter : Presenter
    {
        [Inject(false)]
        private CampaignMapChallengeViewData mViewData;
        [Inject(false)]
        private CampaignService mCampaignService;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private VipService mVipService;
        [Inject(false)]
        private ResourcesService mResService;
        [Inject(false)]
        private LegionCampaignService mLCS;
        [Inject(false)]
        private LegionCampaignEventGroup mLCEG;

        /// <summary>
        /// A legion challenge needs at least one LEGION_CAMPAIGN_CHALLANGE_TIMES resource and uses
        /// the legion level's troop alias. Without the resource, only a prompt is shown. Normal
        /// levels go through the shared challenge path with hang-up off.
        /// </summary>
        public void Challenge()
        {
            if ((bool) this.mViewData.LegionCampaign)
            {
                if (this.mResService.HasResourceNum(ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES))
                {
                    LegCampLevels legionCampaignLevels = this.mLCS.GetLevels((int) this.mViewData.LevelItemID);
                    string troopsModelAlias = legionCampaignLevels.Model.TroopsModelAlias;
                    base.CloseView();
                    ViewFacade.OpenTroopNoAnime(TroopTarget.CreateTroopTargetForLegionCamp(this.mItemService.GetItemModel<NpcTroopModel>(troopsModelAlias), (int) this.mViewData.LevelItemID), 0);
                }
                else
                {
                    ViewFacade.OpenPrompt(CommonExtensions.GetLan("CAMPAIGN_HANG_UP_NOT_ENOUGH_TIMES"));
                }
            }
            else
            {
                this.CampaignChallengeOrHangUp(false);
            }
        }

        /// <summary>
        /// Equip-type chapters are gated by EQUIP_EXPEDITION_TIMES. Other chapters are gated by
        /// ENERGY being at least the level's CostResNum, for example 6 energy against a cost of 6
        /// passes. If the check fails, BuyResource is asked for one unit instead of starting the
        /// fight. When it passes, this view closes before the troop view opens with the level's NPC
        /// troop and the hang-up flag.
        /// </summary>
        private void CampaignChallengeOrHangUp(bool isHangUp)
        {
            CampaignLevel level = this.GetLevel();
            CampaignType type = this.mItemService.GetItemModel<CampaignChapterModel>(level.Model.ChapterAlias).Type;
            if (type == CampaignType.EQUIP)
            {
                if (this.mResService.HasResourceNum(ResourcesType.EQUIP_EXPEDITION_TIMES))
                {
                    base.CloseView();
                    ViewFacade.OpenTroopNoAnime(TroopTarget.CreateTroopTargetForEquipCamp(this.mItemService.GetItemModel<NpcTroopModel>(this.GetLevel().Model.NpcTroopAlias), this.GetLevel().ItemID, isHangUp), 0);
                }
                else
                {
                    this.mResService.BuyResource(ResourcesType.EQUIP_EXPEDITION_TIMES, 1, false);
                }
            }
            else if (this.mResService.GetResourceNum(ResourcesType.ENERGY) >= level.Model.CostResNum)
            {
                base.CloseView();
                ViewFacade.OpenTroopNoAnime(TroopTarget.CreateTroopTargetForNormalCamp(this.mItemService.GetItemModel<NpcTroopModel>(this.GetLevel().Model.NpcTroopAlias), this.GetLevel().ItemID, isHangUp), 0);
            }
            else
            {
                this.mResService.BuyResource(ResourcesType.ENERGY, 1, false);
            }
        }

        /// <summary>
        /// Picks the localized cost format: times for equip chapters, energy otherwise. UpdateVD
        /// fills it with CostResNum.
        /// </summary>
        private string GetCampaignCostResStrFormat(CampaignType type)
        {
            if (type == CampaignType.EQUIP)
            {
                return CommonExtensions.GetLan("CAMPAIGN_CHALLENGE_TIME_COST_DESC");
            }
            return CommonExtensions.GetLan("CAMPAIGN_CHALLENGE_ENENGY_COST_DESC");
        }

        /// <summary>
        /// Looks the level up by the id held in the view data, so OnViewEntered must have set
        /// LevelItemID first.
        /// </summary>
        private CampaignLevel GetLevel()
        {
            return this.mCampaignService.GetLevel((int) this.mViewData.LevelItemID);
        }

        private void LegionCampaignChangedHandler()
        {
            this.UpdateVD();
        }

        /// <summary>
        /// Hang-up is checked in this order: star count, then VIP level, both against values from
        /// the Local table. With a star threshold of 3, a level at 2 stars gets only a prompt. A
        /// low VIP level shows a confirm box whose accept action closes this view and opens the pay
        /// plan. Only when both checks pass does the shared path run with hang-up on.
        /// </summary>
        public void OpenCampaignHangUp()
        {
            CampaignLevel level = this.GetLevel();
            if (level.Star < ((int) Assets.Src.Core.Common.Local.Ins["CAMPAIGN_HANG_UP_STAR"]))
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("CAMPAIGN_HANG_UP_STAR_DESC"));
            }
            else if (this.mVipService.VipLevel < ((int) Assets.Src.Core.Common.Local.Ins["CAMPAIGN_HANG_UP_VIP_LEVEL"]))
            {
                ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("CAMPAIGN_HANG_UP_VIP_LEVEL_DESC"), delegate {
                    base.CloseView();
                    ViewFacade.OpenPayPlan();
                }, null, true, ConfirmBoxNotPromptType.EMPTY);
            }
            else
            {
                this.CampaignChallengeOrHangUp(true);
            }
        }

        public override void OnViewActivated()
        {
            // The legion level data is requested here rather than read directly. The view data is
            // filled when the change event fires and calls UpdateVD.
            if ((bool) this.mViewData.LegionCampaign)
            {
                this.mLCS.GetLegionCampaignLevels((int) this.mViewData.LevelItemID);
                this.mLCEG.onLegionCampaignChanged.AddHandler(new Handler(this.LegionCampaignChangedHandler), 0, false);
            }
        }

        public override void OnViewDeactivate()
        {
            // Resets every formation point so fighters from this level do not carry over to the
            // next opening of the view.
            FFStreamExtensions.Stream<FormIndex>(CommonExtensions.GetValues<FormIndex>()).ForEach(delegate (FormIndex i) {
                FormPointViewData data = this.mViewData.FormVD.GetPoint(i);
                data.Reset();
            });
            if ((bool) this.mViewData.LegionCampaign)
            {
                ((AbstractEvent<LegionCampaignService, object, object, object, object, object>) this.mLCEG.onLegionCampaignChanged).RemoveHandler(new Handler(this.LegionCampaignChangedHandler));
            }
        }

        public override void OnViewEntered(object[] args)
        {
            base.OnViewEntered(args);
            // args must hold the level id as an int at index 0 and the legion flag as a bool at
            // index 1. Otherwise the casts throw.
            this.mViewData.LevelItemID.Value = (int) args[0];
            this.mViewData.LegionCampaign.Value = (bool) args[1];
            if (!(bool) this.mViewData.LegionCampaign)
            {
                this.UpdateVD();
            }
        }

        public override void OnViewInit(object[] args)
        {
            base.OnViewInit(args);
            // Sets each formation point's position from its FORM_POINT item default. The view
            // later passes these positions to the panel.
            FFStreamExtensions.Stream<FormPointModel>(this.mItemService.GetItemModels<FormPointModel>(SGItemType.FORM_POINT, null)).ForEach(delegate (FormPointModel i) {
                this.mViewData.FormVD.GetPoint(i.Index).PointPos.Value = i.DefPos;
            });
        }

        private void UpdateVD()
        {
            string troopsModelAlias = string.Empty;
            if ((bool) this.mViewData.LegionCampaign)
            {
                LegCampLevels legionCampaignLevels = this.mLCS.GetLevels((int) this.mViewData.LevelItemID);
                this.mViewData.Title.Value = legionCampaignLevels.Name;
                this.mViewData.LevelItemID.Value = legionCampaignLevels.ItemID;
                troopsModelAlias = legionCampaignLevels.Model.TroopsModelAlias;
                this.mViewData.RewardTitle.Value = CommonExtensions.GetLan("LEGIONCAMPAIGN_CHALLENGEVIEW_AWEARD_INFO");
                this.mViewData.RewardDesc.Value = legionCampaignLevels.Model.GainDesc1;
                this.mViewData.MarkTitle.Value = CommonExtensions.GetLan("LEGIONCAMPAIGN_CHALLENGEVIEW_AWEARD_INFO_1");
                this.mViewData.MarkDesc.Value = legionCampaignLevels.Model.GainDesc2;
                this.mViewData.LegInfo.Value = CommonExtensions.GetLan("LEGIONCAMPAIGN_CHALLENGEVIEW_INFO");
                this.mViewData.CostText.Value = FFExtensions.Formatx(CommonExtensions.GetLan("CAMPAIGN_CHALLENGE_TIME_COST_DESC"), new object[] { legionCampaignLevels.Model.CostResNum });
                this.mViewData.FormVD.UpdateFighters(legionCampaignLevels.Troop.FormFighterList);
                // Scales troop power by remaining blood. Power 10000 with CurrentBlood 300 of
                // TotalBlood 1200 gives 10000 × 300 / 1200 = 2500. The value is computed in float
                // and then cut to long.
                long num = (long) ((((float) legionCampaignLevels.Troop.Power) * ((float) legionCampaignLevels.CurrentBlood)) / legionCampaignLevels.TotalBlood);
                this.mViewData.PowerText.Value = FFExtensions.Formatx(CommonExtensions.GetLan("PLAYER_DETAIL_INFO_POWER_STR"), new object[] { CommonExtensions.Format_resource(num) });
            }
            else
            {
                CampaignLevel level = this.GetLevel();
                this.mViewData.Update(level);
                troopsModelAlias = level.Model.NpcTroopAlias;
                CampaignChapterModel itemModel = this.mItemService.GetItemModel<CampaignChapterModel>(level.Model.ChapterAlias);
                this.mViewData.CostText.Value = FFExtensions.Formatx(this.GetCampaignCostResStrFormat(itemModel.Type), new object[] { level.Model.CostResNum });
                // Places each NPC fighter on its formation point, with the fighter model looked up
                // by alias.
                FFStreamExtensions.Stream<FormPointFighterModel>(this.mItemService.GetItemModel<NpcTroopModel>(troopsModelAlias).Fighters).ForEach(fighter => this.mViewData.FormVD.GetPoint(fighter.Index).UpdateFighter(fighter, this.mItemService.GetItemModel<NpcFighterModel>(fighter.FighterAlias)));
                this.mViewData.PowerText.Value = FFExtensions.Formatx(CommonExtensions.GetLan("PLAYER_DETAIL_INFO_POWER_STR"), new object[] { CommonExtensions.Format_resource(this.mItemService.GetItemModel<NpcTroopModel>(troopsModelAlias).Power) });
            }
        }

    }
}
