/*
 * Backs the capital detail panel, a tabbed panel built on the basic tab bar view data. Init sets
 * the localized title, adds four localized tabs and creates every label and flag with its default
 * text. UpdateCapital copies a capital's name, icon, holder and holding-effect text into those
 * observables and turns the icons on. Until it is called, the capital and head icons stay hidden
 * and the holder fields stay empty. SelectTab only moves the tab bar selection. RankList and the
 * My*Text values are created here but are never filled by this file's methods.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Common;
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;

    internal class CapitalViewData : Assets.Src.SG.System.BasicTabbarPanelViewData
    {
        public CapitalViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            // The localization lookup returns an object, so the result is cast to string before it
            // is stored.
            base.Title.Value = (string) Local.Ins["WORLD_CAPITAL_TITLE"];
            List<string> list = new List<string>();
            list.Add((string) Local.Ins["WORLD_CAPITAL_TAB_1"]);
            list.Add((string) Local.Ins["WORLD_CAPITAL_TAB_2"]);
            list.Add((string) Local.Ins["WORLD_CAPITAL_TAB_3"]);
            list.Add((string) Local.Ins["WORLD_CAPITAL_TAB_4"]);
            List<string> tabNames = list;
            // Tabs are added in list order, so tab index 0 is WORLD_CAPITAL_TAB_1 and index 3 is
            // WORLD_CAPITAL_TAB_4. SelectTab indices follow this order.
            foreach (string tabName in tabNames)
            {
                base.Tabbar.AddTab(tabName, true);
            }
            this.CapitalName = this.NewVal<string>(string.Empty);
            this.CapitalIconName = this.NewVal<string>(string.Empty);
            this.HolderIconName = this.NewVal<string>(string.Empty);
            this.HolderName = this.NewVal<string>(string.Empty);
            this.HolderLegion = this.NewVal<string>(string.Empty);
            this.HoldEffDesc = this.NewVal<string>(string.Empty);
            // These labels are fixed localized texts taken once at Init. They are not refreshed by
            // UpdateCapital.
            this.RankText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_RANK"));
            this.LegionText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_LIGION"));
            this.PowerText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_POWER"));
            this.HoldText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_HOLD"));
            this.NextBtnText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_RANK_SHOW_MORE"));
            this.MyRankText = this.NewVal<string>(string.Empty);
            this.MyHoldText = this.NewVal<string>(string.Empty);
            this.ExplainBtnText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_EXPLAIN_BTN_TEXT"));
            this.CapitalWarBtnText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_CAPITAL_WAR_BTN_TEXT"));
            this.AttackBtnText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_ATTACK_BTN_TEXT"));
            this.StationBtnText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_STATION_BTN_TEXT"));
            // The next, attack and station buttons start hidden. No method here changes them.
            this.ShowNextBtn = this.NewVal<bool>(false);
            this.ShowAttackBtn = this.NewVal<bool>(false);
            this.ShowStationBtn = this.NewVal<bool>(false);
            this.RankList = this.NewData<Assets.Src.SG.M.MCommon.ScrollView.ListViewData<CapitalRankItemViewData>>();
            // The rank type starts as LUO_YANG_OCCUPY_RANK until UpdateCapital copies the capital
            // model's own rank type.
            this.RankType = this.NewVal<Assets.Src.SG.Server.Enum.SGRankType>(Assets.Src.SG.Server.Enum.SGRankType.LUO_YANG_OCCUPY_RANK);
            this.ShowCapitalIcon = this.NewVal<bool>(false);
            this.ShowHeadIcon = this.NewVal<bool>(false);
        }

        public override void SelectTab(int index)
        {
            base.Tabbar.SelectedIndex.Value = index;
            // Whatever index is passed, the content switcher is set to entry 0. Only the tab bar's
            // selected index follows the argument.
            base.ContentVisible.Select(0);
        }

        public void UpdateCapital(Assets.Src.SG.M.MWorld.Domain.Capital c)
        {
            this.CapitalName.Value = c.Model.Name;
            this.CapitalIconName.Value = c.Model.ImageName;
            // The holder-legion line is first built from the model's default legion name, followed
            // by the lord share. The share is divided by 100 and rounded to two places, away from
            // zero, before it is passed through FormatPercent. For example, LordShares 1234 gives
            // 12.34, and LordShares 5 gives 0.05.
            string str = CommonExtensions.GetLan("WORLD_CAPITAL_HOLDER_LEGION").Formatx(new object[] { c.Model.HolderLegionName + "  " + Math.Round((double) (((float) c.LordShares) / 100f), 2, MidpointRounding.AwayFromZero).ToString().FormatPercent() });
            // If a live holder exists, the icon, name and level, and the legion line all come from
            // that holder. Otherwise the model's placeholder holder icon and name are used, and
            // the legion line built above is kept.
            if (c.HasHolder)
            {
                this.HolderIconName.Value = c.Holder.Head.ToString();
                this.HolderName.Value = CommonExtensions.GetLan("WORLD_CAPITAL_HOLDER_NAME").Formatx(new object[] { c.Holder.Name.Append(c.Holder.Level.FormatLevel()) });
                // This overwrites the default legion line with the holder's real legion name. The
                // share is computed the same way as before.
                str = CommonExtensions.GetLan("WORLD_CAPITAL_HOLDER_LEGION").Formatx(new object[] { c.Holder.LegionName + "  " + Math.Round((double) (((float) c.LordShares) / 100f), 2, MidpointRounding.AwayFromZero).ToString().FormatPercent() });
            }
            else
            {
                this.HolderIconName.Value = c.Model.HolderIconName;
                this.HolderName.Value = CommonExtensions.GetLan("WORLD_CAPITAL_HOLDER_NAME").Formatx(new object[] { c.Model.HolderName });
            }
            this.HolderLegion.Value = str;
            this.HoldEffDesc.Value = CommonExtensions.GetLan("WORLD_CAPITAL_HOLD_EFF_DESC").Formatx(new object[] { c.Model.HoldEffDesc });
            this.RankType.Value = c.Model.RankType;
            // The icons are only shown once real capital data has been written, so the panel never
            // displays empty icon names.
            this.ShowCapitalIcon.Value = true;
            this.ShowHeadIcon.Value = true;
        }

        public ObsVal<string> CapitalName { get; private set; }

        public ObsVal<string> CapitalIconName { get; private set; }

        public ObsVal<string> HolderIconName { get; private set; }

        public ObsVal<string> HolderName { get; private set; }

        public ObsVal<string> HolderLegion { get; private set; }

        public ObsVal<string> HoldEffDesc { get; private set; }

        public ObsVal<string> RankText { get; private set; }

        public ObsVal<string> LegionText { get; private set; }

        public ObsVal<string> PowerText { get; private set; }

        public ObsVal<string> HoldText { get; private set; }

        public ObsVal<string> NextBtnText { get; private set; }

        public ObsVal<string> MyRankText { get; private set; }

        public ObsVal<string> MyHoldText { get; private set; }

        public ObsVal<string> ExplainBtnText { get; private set; }

        public ObsVal<string> CapitalWarBtnText { get; private set; }

        public ObsVal<string> AttackBtnText { get; private set; }

        public ObsVal<string> StationBtnText { get; private set; }

        public ObsVal<bool> ShowNextBtn { get; private set; }

        public ObsVal<bool> ShowAttackBtn { get; private set; }

        public ObsVal<bool> ShowStationBtn { get; private set; }

        public ObsVal<bool> ShowCapitalIcon { get; private set; }

        public ObsVal<bool> ShowHeadIcon { get; private set; }

        public Assets.Src.SG.M.MCommon.ScrollView.ListViewData<CapitalRankItemViewData> RankList { get; private set; }

        public ObsVal<Assets.Src.SG.Server.Enum.SGRankType> RankType { get; private set; }
    }
}
