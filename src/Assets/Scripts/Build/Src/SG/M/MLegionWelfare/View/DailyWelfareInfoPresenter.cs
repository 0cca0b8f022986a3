/*
 * Builds the table of daily welfare rewards for each legion level. UpdateInfo reads a
 * comma-separated level list from a localized string, then asks ItemService to evaluate the normal
 * welfare reward action for each level against the first owned welfare model. It fills one row per
 * result with that result's award grid and a demand text. CheckAward forwards an item ID and count
 * to the tips service.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MLegionWelfare.Domain;
    using Assets.Src.SG.M.MCommon.Tips;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Domain;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Worker;
    using FF.IOC.Injection;
    using global::System;
    using global::System.Collections.Generic;
    using UnityEngine.EventSystems;

    class DailyWelfareInfoPresenter : Presenter
    {
        [InjectAttribute(false)]
        DailyWelfareInfoViewData mDWAVD;

        [InjectAttribute(false)]
        ItemService mIS;

        [InjectAttribute(false)]
        TipsService mTS;

        public void UpdateInfo()
        {
            // The localized value must be a comma-separated list of integers; a non-numeric entry
            // makes Convert.ToInt32 throw below.
            string[] levels = "LEGION_DAILYWELFAREVIEW_LEVELS".GetLan().Split(',');
            List<ActionResult> results = new List<ActionResult>();

            LegionWelfareModel model = null;

            // Takes only the first welfare model returned; if there is none, model stays null and
            // is passed to TryToDoAction as is.
            foreach (var _model in mIS.GetItemModels<LegionWelfareModel>(SGItemType.LEGION_WELFARE_OWNER))
            {
                model = _model;
                break;
            }

            foreach (var level in levels)
            {
                Dictionary<string, object> extra = new Dictionary<string, object>();
                extra["level"] = Convert.ToInt32(level);
                // Results are added in level order, so results[i] matches levels[i] in the ForEach
                // below.
                results.Add(mIS.TryToDoAction(LocalAction.LEGION_WELFARE_REWARD_NORMAL, model, extra));
            }

            mDWAVD.DailyWelfareItemList.RefreshDataList(results, (data, action) =>
            {
                data.Award.RefreshDataList(action.Awards, (AwardGridViewData item, Award award) =>
                {
                    item.Name.Value = award.Model.Name;
                    item.ItemGrid.HasLeftDesc.Value = false;
                    item.ItemGrid.HasRightDesc.Value = true;
                    item.ItemGrid.RightDesc.Value = award.Num.Format_resource();
                    item.ItemGrid.SetItemID(award.Model.ItemID);
                });
            });

            // Runs after the refresh and relies on it having made one row per result, so that
            // index lines up rows, results and levels. For example, row 0 shows levels[0] together
            // with the COST_DEMAND_GE expected value of the first action.
            mDWAVD.DailyWelfareItemList.ForEach((data, index) =>
            {
                string formatStr = "LEGION_DAILYWELFAREVIEW_DEMAND".GetLan();
                DemandResult demand = results[index].GetDemandResult(SGDemandType.COST_DEMAND_GE);
                data.Demand.Value = formatStr.Formatx(levels[index], demand.ExpectValue);
            });
        }

        public void CheckAward(int itemID, long num)
        {
            mTS.ShowTips(itemID, num);
        }
    }
}
