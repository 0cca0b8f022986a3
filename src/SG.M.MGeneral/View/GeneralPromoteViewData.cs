/*
 * Builds the view-model for the general promotion panel. Init sets a localized title and fills a
 * tab bar with three localized tab titles. It creates the observable child data for the selected
 * general, its power text, and the level, star and skill upgrade sections. It also seeds two
 * parallel observable lists of three entries each, holding one prompt type and one hide flag per
 * position.
 */
using FF.Event.Observable;
using System.Collections.Generic;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralPromoteViewData : BasicPanelViewData
    {

        public GeneralPromoteViewData()
        {

        }

        public GeneralItemViewData General { get; private set; }
        public ObsVal<string> Power { get; private set; }
        public M.MCommon.Tabbar.TabbarViewData Tabbar { get; private set; }
        public ObsList<FuncPromptType> FuncPromptTypeList { get; private set; }
        public ObsList<bool> FuncPromptTypeHideList { get; private set; }
        public M.MCommon.Tabbar.TabbarContentViewData ContentVisible { get; private set; }
        public GUpgradeLevelViewData UpgradeLevelInfo { get; private set; }
        public GUpgradeStarViewData UpgradeStarInfo { get; private set; }
        public GUpgradeSkillViewData UpgradeSkillInfo { get; private set; }

        /// <summary>
        /// Every property stays null until Init has run, because the constructor assigns nothing.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Title = NewVal<string>(Core.Common.Local.Ins["GENERAL_GENERALPROMOTEVIEW_TITLE"]);
            Tabbar = NewData<M.MCommon.Tabbar.TabbarViewData>();
            List<string> titles = new List<string>()
            {
                Core.Common.Local.Ins["GENERAL_GENERALPROMOTEVIEW_TAB_1"],
                Core.Common.Local.Ins["GENERAL_GENERALPROMOTEVIEW_TAB_2"],
                Core.Common.Local.Ins["GENERAL_GENERALPROMOTEVIEW_TAB_3"],
            };
            foreach (var title in titles)
            {
                Tabbar.AddTab(title);
            }
            ContentVisible = NewData<M.MCommon.Tabbar.TabbarContentViewData>();
            General = NewData<GeneralItemViewData>();
            Power = NewVal<string>(string.Empty);
            UpgradeLevelInfo = NewData<GUpgradeLevelViewData>();
            UpgradeStarInfo = NewData<GUpgradeStarViewData>();
            UpgradeSkillInfo = NewData<GUpgradeSkillViewData>();
            // Both lists get three entries in the same order, one per tab. The third position
            // holds FuncPromptType.NULL, and all three hide flags start as true.
            FuncPromptTypeList = NewList<FuncPromptType>();
            FuncPromptTypeHideList = NewList <bool>();
            FuncPromptTypeList.Add(FuncPromptType.GENERAL_UPGRADE);
            FuncPromptTypeList.Add(FuncPromptType.GENERAL_UPGRADE_STAR);
            FuncPromptTypeList.Add(FuncPromptType.NULL);
            FuncPromptTypeHideList.Add(true);
            FuncPromptTypeHideList.Add(true);
            FuncPromptTypeHideList.Add(true);
        }
    }
}
