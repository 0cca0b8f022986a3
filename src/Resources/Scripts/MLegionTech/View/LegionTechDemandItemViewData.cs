/*
 * Observable data for one row of the contribution list. Each row stands for one resource type and
 * holds its cost icon, required and current amounts, reward texts and whether its donate button is
 * enabled.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MLegionTech.View
{
    class LegionTechDemandItemViewData : ViewData
    {
        /// <summary>
        /// Satisfy starts true and NotSatisfy false, so an unrefreshed row reads as satisfied; the
        /// presenter always sets the two as opposites.
        /// </summary>
        protected override void Init()
        {
            Icon = NewData<ItemGridViewData>();
            ExpectValue = NewVal<string>(string.Empty);
            CurrValue = NewVal<string>(string.Empty);
            Constructions = NewVal<string>(string.Empty);
            Donate = NewVal<string>(string.Empty);
            CanDonate = NewVal<bool>(false);
            Satisfy = NewVal<bool>(true);
            NotSatisfy = NewVal<bool>(false);
        }

        public ItemGridViewData Icon
        {
            get;
            private set;
        }
        public ObsVal<string> ExpectValue
        {
            get;
            private set;
        }
        public ObsVal<string> CurrValue
        {
            get;
            private set;
        }
        public ObsVal<bool> Satisfy
        {
            get;
            private set;
        }
        public ObsVal<bool> NotSatisfy
        {
            get;
            private set;
        }
        public ObsVal<string> Constructions
        {
            get;
            private set;
        }
        public ObsVal<string> Donate
        {
            get;
            private set;
        }
        public ObsVal<bool> CanDonate
        {
            get;
            private set;
        }
        /// <summary>
        /// A plain property, not observable: LegionTechInfoPresenter sets it from the row index,
        /// and the view reads it when DonateBtn is clicked.
        /// </summary>
        public TechContributeType Type
        {
            get;
            set;
        }
    }
}
