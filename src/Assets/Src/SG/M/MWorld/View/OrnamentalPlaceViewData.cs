/*
 * Map-tile view data for decorative places. It adds an image name and a float-carrying ShowTween
 * signal to the base place fields.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.SG.M.MWorld.Domain;
    using FF.Event.Observable;

    class OrnamentalPlaceViewData : PlaceViewData
    {
        public OrnamentalPlaceViewData()
        {
        }

        public ObsVal<string> ImageName { get; private set; }
        public ObsSignal<float> ShowTween { get; private set; }

        protected override void Init()
        {
            base.Init();

            ImageName = NewVal(string.Empty);
            ShowTween = NewSignal<float>();
        }

        public override void Update(Place place)
        {
            base.Update(place);

            // The cast throws unless place is an OrnamentalPlace. AddPlace creates this type for
            // PlaceType.ORNAMENTAL.
            OrnamentalPlace op = (OrnamentalPlace)place;
            ImageName.Value = op.ImageName;
        }
    }
}
