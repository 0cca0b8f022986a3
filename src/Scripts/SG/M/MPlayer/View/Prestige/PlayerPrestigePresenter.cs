/*
 * Fills and acts on the prestige level list. On activation, UpdateVD builds one
 * PlayerPrestigeLevelViewData per PRESTIGE_LEVEL item model through UpdateFunc and subscribes to
 * resource changes, which rebuild the list until deactivation removes the handler. GainPrestige is
 * called from PlayerPrestigeView's button clicks. It either asks for cost confirmation first or
 * goes straight to DoGainExploit, which calls the leader remote service and shows a prompt on
 * success.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MPlayer.Domain.Prestige;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.View.Prestige
{
    class PlayerPrestigePresenter : Presenter
    {
        [Inject]
        private ResourcesService mResService;
        [Inject]
        private ItemService mItemService;
        [Inject]
        private PlayerPrestigeViewData mViewData;
        [Inject]
        private LeaderRemoteService mLeaderRS;
        [Inject]
        private ResourcesEventGroup mResEG;
        [Inject]
        private PlayerService mPlayerService;

        private void UpdateVD()
        {
            IList<PlayerPrestigeLevelModel> list =
                mItemService.GetItemModels<PlayerPrestigeLevelModel>(SGItemType.PRESTIGE_LEVEL);
            // UpdateFunc is handed over as the per-entry filler, taking one view data entry and
            // its model.
            mViewData.List.RefreshDataList(list, UpdateFunc);
        }

        private void UpdateFunc(PlayerPrestigeLevelViewData vd, PlayerPrestigeLevelModel model)
        {
            //名字
            Award award = mItemService.CreateAward(model.Awards[0], null, null);
            // Only the first award is shown, so every prestige level model needs at least one
            // award or the index throws. The award count and award name are appended to the level
            // name inside brackets.
            vd.Name.Value = model.Name.Append(award.Num.ToString().Append(award.Model.Name).IncludeInBracket());

            //消耗
            ActionResult actionResult = mItemService.TryToDoAction(model.Action, model);
            // Only the first cost demand is used. Its model must be a ResourcesModel, or the cast
            // two lines below throws InvalidCastException.
            DemandResult cost = actionResult.GetCostDemandResults()[0];
            vd.CostStr.Value = ((string)Local.Ins["COMMON_COST_DESC_STR"]).Formatx(cost.Model.Name, cost.TotalExpectValue);
            vd.CostNum.Value = cost.TotalExpectValue;
            vd.CostType.Value = ((ResourcesModel)cost.Model).Type;

            //检查至少拥有一个材料,否则不能领取经验
            vd.CanGainPrestige.Value = mResService.HasResourceNum(model.ResType);
            // The button label follows the same flag that decides whether the level can be
            // claimed.
            if ((bool)vd.CanGainPrestige)
            {
                vd.BtnStr.Value = (string)Local.Ins["PLAYER_PRESTIGE_CAN_GAIN_BTN_STR"];
            }
            else
            {
                vd.BtnStr.Value = (string)Local.Ins["PLAYER_PRESTIGE_CAN_NOT_GAIN_BTN_STR"];
            }

            vd.Type.Value = model.Type;
            vd.SetItemID(model.ItemID);
            vd.SetCommonBgName();
        }

        public void GainPrestige(PlayerPrestigeLevelViewData vd)
        {
            // The model is looked up again by the ItemID that UpdateFunc stored with SetItemID.
            PlayerPrestigeLevelModel model = mItemService.GetItemModel<PlayerPrestigeLevelModel>((int)vd.ItemID);
            if (model.ShowCostConfirm)
            {
                // With confirmation on, the request starts only from the pop-up callback, using
                // the cost type and amount that UpdateFunc stored.
                ViewFacade.OpenResCostPopUp((ResourcesType)vd.CostType, (long)vd.CostNum, () =>
                {
                    DoGainExploit((AwardExploitType)vd.Type).RunAsJob();
                });
            }
            else
            {
                DoGainExploit((AwardExploitType)vd.Type).RunAsJob();
            }
        }

        private IEnumerator<Yieldable> DoGainExploit(AwardExploitType type)
        {
            ServerResult result = mLeaderRS.AwardExploit((int)type);
            yield return result;
            // Only success is reported here; a failed result ends the job with no prompt.
            if (result.Succeed)
            {
                ViewFacade.OpenPrompt("COMMON_GAIN_REWARD_SUCCESS_PROMPT".GetLan());
            }
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();

            UpdateVD();
            // Subscribed after the first fill. OnViewDeactivate removes the same handler, so
            // resource events stop rebuilding the list once the view is inactive.
            mResEG.onResourcesChanged.AddHandler(OnResourceChanged);
        }

        void OnResourceChanged()
        {
            UpdateVD();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();

            mResEG.onResourcesChanged.RemoveHandler(OnResourceChanged);
        }
    }
}
