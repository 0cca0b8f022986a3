/*
 * Observable view data for one upgradable item cell in a grid. Init creates every observable value
 * and the progress bar data, so Update can only run after Init. Update recomputes all displayed
 * state from the item model, the current production task, a demand check result, the level, a
 * cooldown and a free flag. When there is no task, the upgrade flags are cleared and the progress
 * bar is hidden.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Produce.View
{
    class UpgradeItemViewData : ItemGridViewData
    {
        public UpgradeItemViewData() {

        }

        /// <summary>
        /// The base data is initialised before this type's own values are created.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            ItemID = NewVal(0);
            Name = NewVal(string.Empty);
            Desc = NewVal(string.Empty);
            IsUpgrading = NewVal(false);
            IsWaitingUpgrade = NewVal(false);
            IsShowProBar = NewVal(false);
            CanUpgrade = NewVal(false);
            ShowFreeText = NewVal(false);
            ProBarVD = NewData<ProgressBarViewData>();
        }

        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ObsVal<bool> IsUpgrading { get; private set; }
        public ObsVal<bool> IsWaitingUpgrade { get; private set; }
        public ObsVal<bool> IsShowProBar { get; private set; }
        public ObsVal<bool> CanUpgrade { get; private set; }
        public ObsVal<bool> ShowFreeText { get; private set; }
        public ProgressBarViewData ProBarVD { get; private set; }

        public void Update(UpgradeItemModel model, ProduceTask task, ActionResult actionResult, int level, long cdTime, bool showFree)
        {
            ItemID.Value = model.ItemID;
            // The level is appended to the name, for example the model name followed by a space
            // and the formatted level.
            Name.Value = model.Name + " " + level.FormatLevel();
            SetItemID(model.ItemID);
            // CanUpgrade reflects the overall result, not just the two demands checked below.
            CanUpgrade.Value = actionResult.Satisfied;
            if (task.IsNotNull())
            {
                
                // This item counts as upgrading only if the task is in production and its first
                // product is this item. If the task is producing another item, this item shows as
                // waiting instead.
                IsUpgrading.Value = task.InProduction && task.FirstProduct.ItemID == (int)ItemID;
                IsWaitingUpgrade.Value = !IsUpgrading;
                // The localized waiting text is used unless the task is in production, in which
                // case it is replaced by the remaining time.
                string waitingDesc = (string)Local.Ins["COMMON_PRODUCE_ITEM_WAITING_DESC"];
                if (task.InProduction)
                {
                    waitingDesc = task.CurrRemain.FormatTimeSpan(false);
                }
                ProBarVD.Update(task.CurrSchedule, waitingDesc);
            }
            else
            {
                // With no task, both flags are false and the bar is reset to zero with empty text.
                IsUpgrading.Value = false;
                IsWaitingUpgrade.Value = false;
                ProBarVD.Update(0, string.Empty);
            }
            IsShowProBar.Value = task.IsNotNull();
            DemandResult dr = actionResult.GetDemandResult(Server.Enum.SGDemandType.BUILDING_LEVEL_GE);
            // By default the description is the cooldown in white. An unmet building-level demand
            // replaces it in red and takes priority over an unmet exploit-level demand.
            string descStr = cdTime.FormatTimeSpan(false).FormatColor(Color.white);
            // 建筑 等级 不满足
            if (!dr.Satisfied)
            {
                string demandBuildingLv = (string)Local.Ins["BARRACKS_DEMAND_BUILDING_LV"];
                string demandBuilding = dr.Model.Name;
                // If the demand has an item, its name is used in preference to the model name.
                if (dr.Item.IsNotNull())
                {
                    demandBuilding = dr.Item.Name;
                }
                descStr = demandBuildingLv.Formatx(demandBuilding, dr.TotalExpectValue).FormatColor(Color.red);
            }
            else if (!actionResult.GetDemandResult(Server.Enum.SGDemandType.EXPLOIT_LEVEL_GE).Satisfied) {
                descStr = actionResult.GetDemandResult(Server.Enum.SGDemandType.EXPLOIT_LEVEL_GE).GetNotSatisfyDemandDesc().FormatRed();
            }
            Desc.Value = descStr;
            // The background is always set to orange quality, whatever the item.
            SetBgNameByQuality(Quality.ORANGE);
            ShowFreeText.Value = showFree;
        }
    }
}
