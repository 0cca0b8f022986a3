/*
 * Holds the activity panel's view data: a title, a type-to-index map, the model list and a map
 * from activity type to that activity's view data. Init registers entries for a fixed set of
 * types. Gift, mission gift, period rank and soldier dial view data are built on first request
 * through GetViewData, chosen from the model's flags. NewActivityViewData creates each entry,
 * stamps its type and adds it to ViewDataMap.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.M.MActivity.View.FirstCharge;
using Assets.Src.SG.M.MActivity.View.Gift;
using Assets.Src.SG.M.MActivity.View.LimitBuy;
using Assets.Src.SG.M.MActivity.View.LimitTime;
using Assets.Src.SG.M.MActivity.View.Meal;
using Assets.Src.SG.M.MActivity.View.Notice;
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.M.MActivity.View.Roulette;
using Assets.Src.SG.M.MActivity.View.SoldierDial;
using Assets.Src.SG.M.MActivity.View.VIP;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.SG.M.MActivity.View.CapitalOccupy;

namespace Assets.Src.SG.M.MActivity.View
{
    internal class ActivityViewData : BasicTabbarPanelViewData
    {
        #region Properties
        public ObsDictionary<SGActivityType, int> TypeIndexMap { get; private set; }

        public ObsList<ActivityModel> ModelList { get; private set; }

        /// <summary>
        /// Holds one view data per activity type, keyed by the type that GetViewData looks up.
        /// </summary>
        public ObsDictionary<SGActivityType, ActivityBasicViewData> ViewDataMap { get; private set; }
        #endregion

        #region Methods
        protected override void Init()
        {
            base.Init();
            Title.Value = "ACTIVITY_VIEW_TITLE".GetLan();
            TypeIndexMap = NewDic<SGActivityType, int>();
            ModelList = NewList<ActivityModel>();
            ViewDataMap = NewDic<SGActivityType, ActivityBasicViewData>();
            // These fixed types get their view data up front, so a lookup by type finds them
            // without reaching the error path.
            NewActivityViewData<ActivityFirstChargeViewData>(SGActivityType.FIRST_CHARGE);
            NewActivityViewData<ActivityLimitBuyViewData>(SGActivityType.TIME_LIMIT_DISCOUNT);
            NewActivityViewData<ActivityLimitTimeViewData>(SGActivityType.TIME_DISCOUNT);
            NewActivityViewData<ActivityNoticeViewData>(SGActivityType.NOTICE);
            NewActivityViewData<ActivityMealViewData>(SGActivityType.TAKE_MEAL);
            NewActivityViewData<ActivityRouletteViewData>(SGActivityType.ROULETTE);
            NewActivityViewData<ActivityVIPGiftViewData>(SGActivityType.VIP);
            NewActivityViewData<ActivityRankViewData>(SGActivityType.LEGION_POWER_RANK);
            NewActivityViewData<ActivityLegionLevelRankViewData>(SGActivityType.LEGION_RANK);
            NewActivityViewData<ActivityCapitalOccupyViewData>(SGActivityType.CAPITAL_OCCUPY);
        }

        public ActivityGiftBagViewData GetGiftBagVD(ActivityModel model)
        {
            return GetViewData<ActivityGiftBagViewData>(model);
        }

        public ActivityMissionGiftBagViewData GetMissionGiftBagVD(ActivityModel model)
        {
            return GetViewData<ActivityMissionGiftBagViewData>(model);
        }

        public ActivityPeriodRankViewData GetPeriodRankVD(ActivityModel model)
        {
            return GetViewData<ActivityPeriodRankViewData>(model);
        }

        public ActivitySoldierDialViewData GetSoldierDialVD(ActivityModel model)
        {
            return GetViewData<ActivitySoldierDialViewData>(model);
        }

        /// <summary>
        /// Creation is tried only when the type has no entry. The flags are checked in the order
        /// IsGift, IsMissionGift, IsPeriodRank, SoldierDial, and the first true flag wins. If none
        /// is set, nothing is created and the lookup by type below takes its error path.
        /// </summary>
        public T GetViewData<T>(ActivityModel model) where T : ActivityBasicViewData, new()
        {
            if (!ViewDataMap.ContainsKey(model.Type))
            {
                if (model.IsGift)
                {
                    CreateGiftVD(model);
                }
                else if (model.IsMissionGift)
                {
                    CreateMissionGiftVD(model);
                }
                else if (model.IsPeriodRank)
                {
                    CreatePeriodRankVD(model);
                }
                else if (model.SoldierDial)
                {
                    CreateSoldierDialVD(model);
                }
            }
            return GetViewData<T>(model.Type);
        }

        public T GetViewData<T>(SGActivityType type) where T : ActivityBasicViewData, new()
        {
            if (ViewDataMap.ContainsKey(type))
            {
                // The stored entry is cast to T. For a grow-gift model, GetGiftBagVD gets an
                // ActivityInvestViewData, which the cast accepts because it derives from
                // ActivityGiftBagViewData.
                return (T)ViewDataMap.Get(type);
            }
            // With no entry, an error is shown in the editor, and a new view data of type T is
            // registered under the type, so the call still returns a value.
            this.ShowErrorInEditor("没有正确生成{0}类型ViewData", type.GetName().FormatGreen());
            return NewActivityViewData<T>(type);
        }

        private void CreateGiftVD(ActivityModel model)
        {
            // Grow gifts get the invest view data, with its buy and charge fields; every other
            // gift type gets the plain gift bag view data.
            if (model.GiftType == GiftType.GROW_GIFT)
            {
                NewActivityViewData<ActivityInvestViewData>(model.Type);
            }
            else
            {
                NewActivityViewData<ActivityGiftBagViewData>(model.Type);
            }
        }

        private void CreateMissionGiftVD(ActivityModel model)
        {
            NewActivityViewData<ActivityMissionGiftBagViewData>(model.Type);
        }

        private void CreatePeriodRankVD(ActivityModel model)
        {
            NewActivityViewData<ActivityPeriodRankViewData>(model.Type);
        }

        private void CreateSoldierDialVD(ActivityModel model)
        {
            NewActivityViewData<ActivitySoldierDialViewData>(model.Type);
        }

        /// <summary>
        /// Creates the view data through NewData, sets its Type, and adds it under that type in
        /// ViewDataMap.
        /// </summary>
        private T NewActivityViewData<T>(SGActivityType type) where T : ActivityBasicViewData, new()
        {
            var vd = NewData<T>();
            vd.Type.Value = type;
            ViewDataMap.Add(type, vd);
            return vd;
        }
        #endregion
    }
}
