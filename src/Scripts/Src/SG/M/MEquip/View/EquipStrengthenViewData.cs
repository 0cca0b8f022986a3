/*
 * Holds the observable state for strengthening one item: the item cell, power and stat text,
 * success rate as both text and a float, cost items, and an extra item with its owned and selected
 * counts. Every value starts empty or zero, so a bound view shows blanks until filled.
 */
namespace Assets.Src.SG.M.MEquip.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using FF.Event.Observable;
    using global::System;

    internal class EquipStrengthenViewData : ViewData
    {
        public EquipStrengthenViewData()
        {
        }

        protected override void Init()
        {
            this.EquipItem = base.NewData<AwardGridViewData>();
            this.Power = base.NewVal<string>(string.Empty);
            this.AbilityDescList = base.NewList<string>();
            this.RateDesc = base.NewVal<string>(string.Empty);
            // Rate keeps the numeric form of the rate beside the RateDesc text.
            this.Rate = base.NewVal<float>(0f);
            this.StrenLevel = base.NewVal<string>(string.Empty);
            this.Star = base.NewVal<string>(string.Empty);
            this.CostItemList = base.NewData<ListViewData<AwardGridViewData>>();
            this.ExtraItem = base.NewData<ItemGridViewData>();
            this.ExtraItemNum = base.NewVal<long>(0L);
            // The count text starts as "0" to match ExtraItemNum's starting value of 0.
            this.ExtraItemNumDesc = base.NewVal<string>("0");
            this.SelectExtraItemNum = base.NewVal<string>("0");
            this.SelectRate = base.NewVal<string>(string.Empty);
            // A signal rather than a stored value, so each send reaches listeners even when the
            // same bool is sent twice.
            this.ShowEffect = base.NewSignal<bool>();
        }

        public AwardGridViewData EquipItem { get; private set; }

        public ObsVal<string> Power { get; private set; }

        public ObsList<string> AbilityDescList { get; private set; }

        public ObsVal<string> StrenLevel { get; private set; }

        public ObsVal<string> Star { get; private set; }

        public ObsVal<string> RateDesc { get; private set; }

        public ObsVal<float> Rate { get; private set; }

        public ListViewData<AwardGridViewData> CostItemList { get; private set; }

        public ObsVal<long> ExtraItemNum { get; private set; }

        public ObsVal<string> ExtraItemNumDesc { get; private set; }

        public ItemGridViewData ExtraItem { get; private set; }

        public ObsVal<string> SelectExtraItemNum { get; private set; }

        public ObsVal<string> SelectRate { get; private set; }

        public ObsSignal<bool> ShowEffect { get; private set; }
    }
}
