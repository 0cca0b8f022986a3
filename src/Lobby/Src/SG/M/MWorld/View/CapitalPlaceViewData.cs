/*
 * Holds the observable display state for a capital place on the world map. It extends the base
 * place view data with an image name, an image scale, the capital domain object and a nested
 * homeland view data. Init creates these with defaults: an empty image name, scale 1 and no
 * capital. Update refills them from a place after the base class has copied the common place
 * fields.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using global::System;

    internal class CapitalPlaceViewData : PlaceViewData
    {
        public CapitalPlaceViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            this.ImageName = this.NewVal<string>(string.Empty);
            this.CapitalPlace = this.NewVal<Assets.Src.SG.M.MWorld.Domain.CapitalPlace>(null);
            this.Homeland = this.NewData<HomelandViewData>();
            this.ImageScale = this.NewVal<float>(1f);
        }

        public override void Update(Assets.Src.SG.M.MWorld.Domain.Place place)
        {
            base.Update(place);
            // The cast throws InvalidCastException if the place is not a CapitalPlace, so this
            // view data must only be updated with capital places.
            Assets.Src.SG.M.MWorld.Domain.CapitalPlace capitalPlace = (Assets.Src.SG.M.MWorld.Domain.CapitalPlace) place;
            this.CapitalPlace.Value = capitalPlace;
            this.ImageName.Value = capitalPlace.Model.ImageName;
            // The nested homeland view data is updated in place rather than replaced, so bindings
            // to Homeland stay attached across updates.
            this.Homeland.Update(capitalPlace.Homeland);
            this.ImageScale.Value = capitalPlace.Model.ImageScale;
        }

        public ObsVal<string> ImageName { get; private set; }

        public HomelandViewData Homeland { get; private set; }

        public ObsVal<Assets.Src.SG.M.MWorld.Domain.CapitalPlace> CapitalPlace { get; private set; }

        public ObsVal<float> ImageScale { get; private set; }
    }
}
