/*
 * Builds the view-model for the general list panel. Init sets a localized title, adds two
 * localized tabs, creates the general item list and chip count text, and seeds parallel
 * prompt-type and hide-flag lists. ShowInfo starts as false.
 */
using FF.Event.Observable;
using System.Collections.Generic;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralViewData : BasicPanelViewData
    {

        public GeneralViewData()
        {

        }

        public M.MCommon.Tabbar.TabbarViewData Tabbar { get; private set; }
        public ObsList<FuncPromptType> FuncPromptTypeList { get; private set; }
        public ObsList<bool> FuncPromptTypeHideList { get; private set; }

        public M.MCommon.ScrollView.ListViewData<GeneralItemViewData> GeneralItemList { get; private set; }
        public ObsVal<string> ChipNum { get; private set; }

        //other general info
        public ObsVal<bool> ShowInfo { get; private set; }

        /// <summary>
        /// Properties stay null until Init runs, because the constructor sets nothing.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Title = NewVal<string>(Core.Common.Local.Ins["GENERAL_GENERALVIEW_TITLE"]);
            Tabbar = NewData<M.MCommon.Tabbar.TabbarViewData>();
            List<string> titles = new List<string>()
            {
                Core.Common.Local.Ins["GENERAL_GENERALVIEW_TAB_1"],
                Core.Common.Local.Ins["GENERAL_GENERALVIEW_TAB_2"],
            };
            foreach (var title in titles)
            {
                Tabbar.AddTab(title);
            }
            GeneralItemList = NewData<M.MCommon.ScrollView.ListViewData<GeneralItemViewData>>();
            ChipNum = NewVal<string>(string.Empty);
            // Both lists are filled in the same order with two entries each, matching the two
            // tabs: NULL then GENERAL_RECRUIT, with both flags true.
            FuncPromptTypeList = NewList<FuncPromptType>();
            FuncPromptTypeHideList = NewList<bool>();
            FuncPromptTypeList.Add(FuncPromptType.NULL);
            FuncPromptTypeList.Add(FuncPromptType.GENERAL_RECRUIT);
            FuncPromptTypeHideList.Add(true);
            FuncPromptTypeHideList.Add(true);
            ShowInfo = NewVal<bool>(false);
        }
    }
}
