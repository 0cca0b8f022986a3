/*
 * Bindable data for one row of the general list. GeneralPresenter fills it either from an owned
 * General or from a GeneralModel not yet recruited. Init starts every flag false, every string
 * empty and GenralItemID at 0. It also creates the star list and a skills list holding one
 * ItemGridViewData per skill.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralItemViewData : ViewData
    { 
        public ObsVal<bool> ShowBattle
        {
            get;
            private set;
        }
        public ObsVal<bool> ShowPromoteRedPoint
        {
            get;
            private set;
        }
        public ObsVal<string> IconName
        {
            get;
            private set;
        }
        public StarListViewData Star
        {
            get;
            private set;
        }
        public ObsVal<string> NationIconName
        {
            get;
            private set;
        }
        public ObsVal<string> Name
        {
            get;
            private set;
        }
        /// <summary>
        /// Each skill grid gets its level in RightDesc, and its name, detail and, when locked, red
        /// unlock text in LeftDesc.
        /// </summary>
        public ListViewData<ItemGridViewData> Skills
        {
            get;
            private set;
        }
        /// <summary>
        /// True only for owned generals; recruit-tab rows set it false.
        /// </summary>
        public ObsVal<bool> ShowPromote
        {
            get;
            private set;
        }
        /// <summary>
        /// In the recruit tab ShowCompose and ShowGain are set as opposites, depending on whether
        /// the chip cost is met; owned rows set both false.
        /// </summary>
        public ObsVal<bool> ShowCompose
        {
            get;
            private set;
        }
        public ObsVal<bool> ShowGain
        {
            get;
            private set;
        }
        /// <summary>
        /// Reads like "30/50" for models and is left empty for owned generals.
        /// </summary>
        public ObsVal<string> ChipNum
        {
            get;
            private set;
        }
        public ObsVal<bool> IsTraining
        {
            get;
            private set;
        }
        /// <summary>
        /// The general's item ID for the row, written in both tabs.
        /// </summary>
        public ObsVal<int> GenralItemID
        {
            get;
            private set;
        }


        protected override void Init()
        {
            ShowBattle = NewVal<bool>(false);
            ShowPromoteRedPoint = NewVal<bool>(false);
            IconName = NewVal<string>(string.Empty);
            Star = NewData<StarListViewData>();
            Name = NewVal<string>(string.Empty);
            ChipNum = NewVal<string>(string.Empty);
            NationIconName = NewVal<string>(string.Empty);
            ShowPromote = NewVal<bool>(false);
            ShowCompose = NewVal<bool>(false);
            ShowGain = NewVal<bool>(false);
            IsTraining = NewVal<bool>(false);
            Skills = NewData<ListViewData<ItemGridViewData>>();
            GenralItemID = NewVal<int>(0);
        }
    }
}
