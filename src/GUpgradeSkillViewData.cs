/*
 * Holds the observable state of a skill upgrade screen: skill award grids, a selected index, texts
 * for the unlock description, the description and the current and next level, an experience bar
 * and a list of goods items. Init creates every member through the base ViewData factories NewVal
 * and NewData. Because the setters are private, nothing outside this class can replace these
 * objects, so bound views keep observing the same instances.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GUpgradeSkillViewData : ViewData
    {
        protected override void Init()
        {
            Skills = NewData<ListViewData<AwardGridViewData>>();
            // Index starts at 0 and every text starts empty, so a binder that reads them before
            // the first update gets defined values rather than null.
            Index = NewVal<Int32>(0);
            UnlockDesc = NewVal<String>(String.Empty);
            Desc = NewVal<String>(String.Empty);
            Level = NewVal<String>(String.Empty);
            NextLevel = NewVal<String>(String.Empty);
            ExpBar = NewData<ProgressBarViewData>();
            SkillItems = NewData<ListViewData<GeneralGoodsItemViewData>>();
        }

        public ListViewData<AwardGridViewData> Skills
        {
            get;
            private set;
        }

        public ObsVal<Int32> Index
        {
            get;
            private set;
        }

        public ObsVal<String> UnlockDesc
        {
            get;
            private set;
        }

        public ObsVal<String> Desc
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

        public ListViewData<GeneralGoodsItemViewData> SkillItems
        {
            get;
            private set;
        }
    }
}
