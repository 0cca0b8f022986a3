/*
 * Map-tile view data for a mine. It adds level, image, image scale, owning homelands and
 * collecting state to the base place fields. OverseasViewData creates it for PlaceType.MINE, and
 * Update refreshes everything from a MinePlace.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using FF.Event.Observable;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.M.MPlayer.Domain;

    class MinePlaceViewData : PlaceViewData
    {
        public MinePlaceViewData()
        {
        }

        public ObsVal<int> Level { get; private set; }
        public ObsVal<string> ImageName { get; private set; }
        public ObsVal<float> ImageScale { get; private set; }
        public ObsVal<MinePlace> MinePlace { get; private set; }
        public ObsVal<string> LevelFormat { get; private set; }
        public ObsList<HomelandViewData> Homelands { get; private set; }
        public ObsVal<bool> Collecting { get; private set; }

        protected override void Init()
        {
            // The base Init runs first so the inherited observable fields exist before the
            // mine-specific ones are created.
            base.Init();

            MinePlace = NewVal((MinePlace)null);
            Level = NewVal(0);
            ImageName = NewVal(string.Empty);
            ImageScale = NewVal(1.0f);
            LevelFormat = NewVal(string.Empty);
            Homelands = NewList<HomelandViewData>();
            Collecting = NewVal(false);
        }

        public override void Update(Place place)
        {
            // The base fields are set first. The cast then requires a MinePlace, matching
            // AddPlace's choice of this type for mine places.
            base.Update(place);

            MinePlace mp = (MinePlace)place;

            MinePlace.Value = mp;
            Level.Value = mp.Level;
            ImageName.Value = mp.ImageName;
            ImageScale.Value = mp.ImageScale;
            LevelFormat.Value = CommonExtensions.FormatLevel(mp.Level);

            // The list is rebuilt on every Update: cleared, then filled with one new
            // HomelandViewData per homeland of the mine, in the mine's order.
            Homelands.Clear();
            mp.Homelands.Map(i =>
                {
                    HomelandViewData vd = NewData<HomelandViewData>();
                    vd.Update(i);
                    return vd;
                }).ForEach(i => Homelands.Add(i));

            Collecting.Value = mp.Collecting;
        }
    }
}
