/*
 * Holds the state for the main equipment screen. Init sets the inherited title from a localisation
 * key and creates the page index, the tab-content visibility, exactly 8 equipment-slot entries,
 * the ability list, and the power, name and icon-name strings. EquipPanel reads these members, one
 * EquipItem component per slot entry.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MEquip.View
{
    class EquipViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            // base.Init runs first because it must create Title before its value is assigned on
            // the next line.
            base.Init();

            Title.Value = (string) Local.Ins["EQUIP_EQUIPVIEW_TITLE"];
            Index = NewVal(0);
            ContentVisible = NewData<TabbarContentViewData>();

            EquipItemList = new List<EquipItemViewData>();
            // The 8 slots are made once here and never added to or removed in this class.
            // EquipPanel's equipItemList must not hold more objects than this.
            for (int i = 0; i < 8; i++)
            {
                EquipItemList.Add(NewData<EquipItemViewData>());
            }
            AbilityDescList = NewData<ListViewData<IconDescViewData>>();
            Power = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            IconName = NewVal(string.Empty);
        }

        public ObsVal<int> Index { get; private set; }

        public TabbarContentViewData ContentVisible { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> IconName { get; private set; }

        public List<EquipItemViewData> EquipItemList { get; private set; }

        public ObsVal<string> Power { get; private set; }

        public ListViewData<IconDescViewData> AbilityDescList { get; private set; }
    }
}
