/*
 * Holds the observable state of a level training screen: ability strings, a training flag, queue
 * text, tab bars for training time and rate, info and level texts, an experience bar and a list of
 * experience items. Init builds every member through the ViewData factories and fills the two tab
 * bars from localized strings.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GUpgradeLevelViewData : ViewData
    {
        protected override void Init()
        {
            Abilitys = NewList<String>();
            IsTraining = NewVal<Boolean>(false);
            QueueNum = NewVal<String>(String.Empty);
            SelectTime = NewData<TabbarViewData>();
            // The localized value is split on commas, and each piece becomes one tab in order. A
            // value of a,b,c gives three tabs, a value without commas gives one, and an empty
            // value still gives one empty tab.
            String[] desc = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TRAIN_TIME").Split(',');
            foreach (String item in desc)
            {
                SelectTime.AddTab(item, true);
            }
            SelectRate = NewData<TabbarViewData>();
            // The rate tabs are built the same way from their own localized list.
            desc = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TRAIN_RATE").Split(',');
            foreach (String item in desc)
            {
                SelectRate.AddTab(item, true);
            }
            TimeInfo = NewVal<String>(String.Empty);
            RateInfo = NewVal<String>(String.Empty);
            Level = NewVal<String>(String.Empty);
            NextLevel = NewVal<String>(String.Empty);
            ExpBar = NewData<ProgressBarViewData>();
            ExpItems = NewData<ListViewData<GeneralGoodsItemViewData>>();
        }

        public ObsList<String> Abilitys
        {
            get;
            private set;
        }

        public ObsVal<Boolean> IsTraining
        {
            get;
            private set;
        }

        public ObsVal<String> QueueNum
        {
            get;
            private set;
        }

        public TabbarViewData SelectTime
        {
            get;
            private set;
        }

        public TabbarViewData SelectRate
        {
            get;
            private set;
        }

        public ObsVal<String> TimeInfo
        {
            get;
            private set;
        }

        public ObsVal<String> RateInfo
        {
            get;
            private set;
        }

        public ObsVal<String> Level
        {
            get;
            private set;
        }

        public ObsVal<String> NextLevel
        {
            get;
            private set;
        }

        public ProgressBarViewData ExpBar
        {
            get;
            private set;
        }

        public ListViewData<GeneralGoodsItemViewData> ExpItems
        {
            get;
            private set;
        }
    }
}
