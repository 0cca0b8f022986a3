/*
 * Presenter for the daily progress details popup. When the view loads, it takes the DAILY_PROGRESS
 * mission models from MissionService and fills one row per model. Each row's awards come from
 * ItemService evaluating the normal daily reward action against that model, with the player's
 * current level as an option.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class DailyProMissionPresenter : Presenter     //日常进度详情界面    DailyProMissionPresenter
    {
        [InjectAttribute(isOptional = false)]
        private MissionService mMissionService;

        [InjectAttribute(isOptional = false)]
        private ItemService mItemService;

        [InjectAttribute(isOptional = false)]
        private PlayerService mPlayerService;

        [InjectAttribute(isOptional = false)]
        private DailyProMissionViewData mViewData;

        public override void OnViewLoaded(object[] args)
        {
            // The rows are built only here, on load, rather than on enter or on mission changes,
            // so they reflect the data as it was at load time.
            IList<MissionModel> missions = mMissionService.GetMissionModelList(SGMissionType.DAILY_PROGRESS);

            mViewData.UpdateDailyProMissionList(missions, UpdateDailyProMissionItem);
        }

        private void UpdateDailyProMissionItem(DailyProMissionItemViewData vd, MissionModel model)
        {
            Dictionary<string, object> giftOptions = new Dictionary<string, object>();
            // The level option feeds the reward action, and the Awards of the resulting
            // ActionResult become this row's award list.
            giftOptions["level"] = mPlayerService.Player.Level;
            ActionResult result = mItemService.TryToDoAction(LocalAction.DAILY_MISS_REWARD_NORMAL, model, giftOptions);
            
            vd.UpdateProMission(model, result.Awards);
        }
    }
}
