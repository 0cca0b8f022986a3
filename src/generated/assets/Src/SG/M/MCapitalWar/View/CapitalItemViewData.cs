/*
 * Holds the observable display values for one capital entry in a list: its ID, icon, name,
 * occupation and join texts, and the operation button's text and visibility. Init creates every
 * value as zero, empty or false, so an entry shows nothing until its values are set.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCapitalWar.View
{
    internal class CapitalItemViewData : ViewData
    {
        public CapitalItemViewData()
        {
        }

        protected override void Init()
        {
            this.ItemID = this.NewVal<int>(0);
            this.IconName = this.NewVal<string>(string.Empty);
            this.Name = this.NewVal<string>(string.Empty);
            this.OccupyText = this.NewVal<string>(string.Empty);
            this.JoinedText = this.NewVal<string>(string.Empty);
            this.LegionJoinedText = this.NewVal<string>(string.Empty);
            this.OperationBtnText = this.NewVal<string>(string.Empty);
            // The operation button is hidden by default until ShowOperationBtn is set to true.
            this.ShowOperationBtn = this.NewVal<bool>(false);
        }

        public ObsVal<int> ItemID
        {
            get;
            private set;
        }

        public ObsVal<string> IconName
        {
            get;
            private set;
        }

        public ObsVal<string> Name
        {
            get;
            private set;
        }

        public ObsVal<string> OccupyText
        {
            get;
            private set;
        }

        public ObsVal<string> JoinedText
        {
            get;
            private set;
        }

        public ObsVal<string> LegionJoinedText
        {
            get;
            private set;
        }

        public ObsVal<string> OperationBtnText
        {
            get;
            private set;
        }

        public ObsVal<bool> ShowOperationBtn
        {
            get;
            private set;
        }
    }
}
