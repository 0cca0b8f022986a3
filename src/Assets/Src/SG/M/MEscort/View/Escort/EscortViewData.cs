/*
 * Holds the escort panel's observable state: the title, the visibility and text of the self-car
 * timer, and the gain and car lists. All of these are created in Init. AddNewCar builds a car
 * entry through NewData and appends it to CarList.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Event;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MEscort.View.Escort
{
    internal class EscortViewData : BasicPanelViewData
    {
        public EscortViewData() : base()
        {
        }

        protected override void Init()
        {
            base.Init();
            this.Title.Value = CommonExtensions.GetLan("ESCORT_VIEW_TITLE");
            // The timer starts hidden with empty text until the presenter fills it in.
            ShowSelfCarTime = this.NewVal<bool>(false);
            SelfCarTime = this.NewVal(string.Empty);
            GainList = this.NewData<ListViewData<EscortGainViewData>>();
            CarList = this.NewData<ListViewData<EscortCarViewData>>(); 
        }

        public ObsVal<bool> ShowSelfCarTime
        {
            get;
            private set;
        }

        public ObsVal<string> SelfCarTime
        {
            get;
            private set;
        }

        public ListViewData<EscortGainViewData> GainList
        {
            get;
            private set;
        }

        public ListViewData<EscortCarViewData> CarList
        {
            get;
            private set;
        }

        /// <summary>
        /// Fills a new car entry the same way the presenter updates a reused row: Update with the
        /// car and the self car, then selects the model index.
        /// </summary>
        public void AddNewCar(Domain.EscortCar car, Domain.EscortCar selfCar, int carIndex)
        {
            EscortCarViewData carVD = this.NewData<EscortCarViewData>();
            carVD.Update(car, selfCar);
            carVD.CarIndexVD.Select(carIndex);
            CarList.DataList.Add(carVD);
        }
    }
}
