/*
 * Declares the observable data behind the equipment improvement panel and an equip slot entry.
 * Init creates the title, a two-tab bar with localized labels, the tab content switch and the
 * strengthen and star upgrade sub data, which the presenter fills and the panel binds.
 */
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.System;
using FF.Event.Observable;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipImproveViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            base.Init();
            Title.Value = (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_TITLE"];
            Tabbar = NewData<TabbarViewData>();
            List<string> tabList = new List<string>
            {
               (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_TAB_1"],
               (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_TAB_2"]
            };
            // Tab order sets the indexes that SelectTab and the view's second open argument refer
            // to.
            foreach (string tabText in tabList)
            {
                Tabbar.AddTab(tabText, true);
            }
            ContentVisible = NewData<TabbarContentViewData>();
            StrenEquip = NewData<EquipStrengthenViewData>();
            UpgradeStar = NewData<EquipUpgradeStarViewData>();
            
        }
        public TabbarViewData Tabbar { get; private set; }
        public TabbarContentViewData ContentVisible { get; private set; }
        public EquipStrengthenViewData StrenEquip { get; private set; }
        public EquipUpgradeStarViewData UpgradeStar { get; private set; }
        public Equip Equip { get; set; }
    }
    /// <summary>
    /// Data for one equip slot: a lock flag with an unlock level text starting at Lv.0, an ability
    /// text, the icon grid, the slot index and a red point flag, all defaulting to unlocked and
    /// empty.
    /// </summary>
    class EquipItemViewData : ViewData
    {
        protected override void Init()
        {
            Lock = NewVal<bool>(false);
            UnlockLevel = NewVal<string>("Lv.0");
            AbilityDesc = NewVal<string>(string.Empty);
            Icon = NewData<ItemGridViewData>();
            Index = NewVal<int>(0);
            ShowRedPoint = NewVal<bool>(false);
        }
        public ItemGridViewData Icon { get; private set; }
        public ObsVal<bool> Lock { get; private set; }
        public ObsVal<string> UnlockLevel { get; private set; }
        public ObsVal<string> AbilityDesc { get; private set; }
        public ObsVal<int> Index { get; private set; }
        public ObsVal<bool> ShowRedPoint { get; private set; }
    }
}
