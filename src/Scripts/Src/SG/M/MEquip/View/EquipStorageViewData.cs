/*
 * Holds the observable state of the storage screen: a localized title, three localized tabs, their
 * content pages and one grid list per kind of stored item. Two lists run in parallel with one
 * entry per tab, giving each tab's prompt type and whether that prompt is hidden.
 */
namespace Assets.Src.SG.M.MEquip.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MCommon.Tabbar;
    using Assets.Src.SG.System;
    using FF.Event.Observable;
    using global::System;
    using global::System.Collections.Generic;

    internal class EquipStorageViewData : BasicPanelViewData
    {
        public EquipStorageViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            this.Title.Value = (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_TITLE"];
            this.Tabbar = base.NewData<TabbarViewData>();
            List<string> tabNames = new List<string> {
                (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_TAB_1"],
                (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_TAB_2"],
                (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_TAB_3"]
            };
            foreach (string tabName in tabNames)
            {
                this.Tabbar.AddTab(tabName, true);
            }
            this.ContentVisible = base.NewData<TabbarContentViewData>();
            this.EquipItemList = base.NewData<ListViewData<ItemGridViewData>>();
            this.ChipItemList = base.NewData<ListViewData<ItemGridViewData>>();
            this.MaterialItemList = base.NewData<ListViewData<CommonGoodsItemViewData>>();
            // These lists must keep the same length and order as the tabs, since entry i describes
            // tab i.
            this.FuncPromptTypeList = base.NewList<FuncPromptType>();
            this.FuncPromptTypeHideList = base.NewList<bool>();
            this.FuncPromptTypeList.Add(FuncPromptType.NULL);
            // Only the tab at index 1 has a prompt type, CHIP_COMPOSE; the other two use NULL.
            this.FuncPromptTypeList.Add(FuncPromptType.CHIP_COMPOSE);
            this.FuncPromptTypeList.Add(FuncPromptType.NULL);
            // Every prompt starts hidden.
            this.FuncPromptTypeHideList.Add(true);
            this.FuncPromptTypeHideList.Add(true);
            this.FuncPromptTypeHideList.Add(true);
        }

        public TabbarViewData Tabbar { get; private set; }

        public TabbarContentViewData ContentVisible { get; private set; }

        public ObsList<FuncPromptType> FuncPromptTypeList { get; private set; }

        public ObsList<bool> FuncPromptTypeHideList { get; private set; }

        public ListViewData<ItemGridViewData> EquipItemList { get; private set; }

        public ListViewData<ItemGridViewData> ChipItemList { get; private set; }

        public ListViewData<CommonGoodsItemViewData> MaterialItemList { get; private set; }
    }
}
