/*
 * Holds the observable state for the upgrade-star screen: the equipment shown with its power,
 * ability lines, strengthen level and star, plus the cost items, an optional extra item and its
 * selection flag, the cost text, an effect signal and buy-button visibility. Init creates every
 * member through the ViewData factories. Each property has a private setter, so only this class
 * assigns them.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipUpgradeStarViewData : ViewData
    {
        protected override void Init()
        {
            EquipItem = NewData<AwardGridViewData>();
            Power = NewVal(string.Empty);
            AbilityDescList = NewList<String>();
            StrenLevel = NewVal(string.Empty);
            Star = NewVal(string.Empty);

            CostItemList = NewData<ListViewData<AwardGridViewData>>();
            ExtraItem = NewData<AwardGridViewData>();
            SelectExtraItem = NewVal(false);
            // The cost text starts as "0", not empty, unlike the other string values.
            CostInfo = NewVal("0");
            // This is a signal rather than a held value, so it carries a bool each time it fires
            // instead of keeping one.
            ShowEffect = NewSignal<bool>();
            ShowBuyBtn = NewVal(false);
        }

        public AwardGridViewData EquipItem { get; private set; }

        public ObsVal<string> Power { get; private set; }

        public ObsList<string> AbilityDescList { get; private set; }

        public ObsVal<string> StrenLevel { get; private set; }

        public ObsVal<string> Star { get; private set; }

        public ObsVal<string> CostInfo { get; private set; }

        public ListViewData<AwardGridViewData> CostItemList { get; private set; }

        public AwardGridViewData ExtraItem { get; private set; }

        public ObsVal<bool> SelectExtraItem { get; private set; }

        public ObsSignal<bool> ShowEffect { get; private set; }

        public ObsVal<bool> ShowBuyBtn { get; private set; }
    }
}
