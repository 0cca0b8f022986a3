/*
 * Holds observable display state for a player city on the world map. It extends the base place
 * view data with level, protection, ruin state, prosperity ratio and destroyer. Update casts the
 * place to a city and copies these values. It then rewrites the base Name and LevelFormat with a
 * localized template: one template for the player's own city and another for anyone else's.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.SG.M.MWorld.Domain;
    using FF.Event.Observable;
    using FF.IOC.Injection;
    using global::System;

    internal class CityPlaceViewData : PlaceViewData
    {
        public CityPlaceViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            this.Level = this.NewVal<int>(0);
            this.CityPlace = this.NewVal<Assets.Src.SG.M.MWorld.Domain.CityPlace>(null);
            this.LevelFormat = this.NewVal<string>(string.Empty);
            this.Protecting = this.NewVal<bool>(false);
            this.IsRuin = this.NewVal<bool>(false);
            this.BoomLerp = this.NewVal<float>(0f);
            this.Destroyer = this.NewVal<Assets.Src.SG.M.MCommon.PlayerInfo.Domain.BasicPlayer>(null);
        }

        /// <summary>
        /// The base Update runs first, so the Name it sets is then overwritten here with the
        /// localized self or player variant.
        /// </summary>
        public override void Update(Assets.Src.SG.M.MWorld.Domain.Place place)
        {
            base.Update(place);
            // The cast throws InvalidCastException if the place passed in is not a CityPlace.
            Assets.Src.SG.M.MWorld.Domain.CityPlace city = (Assets.Src.SG.M.MWorld.Domain.CityPlace) place;
            this.CityPlace.Value = city;
            this.Level.Value = city.Level;
            // This plain formatted level is always replaced by one of the two branches below. It
            // only survives if Formatx itself throws.
            this.LevelFormat.Value = city.Level.FormatLevel();
            // The own-city template is applied to both the name and the level text, so both read
            // in the same self style. Other cities use the player-name template for both.
            if (city.IsMyself)
            {
                base.Name.Value = CommonExtensions.GetLan("WORLD_CITY_SELF_NAME").Formatx(new object[] { place.Name });
                this.LevelFormat.Value = CommonExtensions.GetLan("WORLD_CITY_SELF_NAME").Formatx(new object[] { city.Level.FormatLevel() });
            }
            else
            {
                base.Name.Value = CommonExtensions.GetLan("WORLD_CITY_PLAYER_NAME").Formatx(new object[] { place.Name });
                this.LevelFormat.Value = CommonExtensions.GetLan("WORLD_CITY_PLAYER_NAME").Formatx(new object[] { city.Level.FormatLevel() });
            }
            this.Protecting.Value = city.Protecting;
            // The prosperity fill ratio is CityBoom divided by CityMaxBoom in float. For example,
            // 300 of 1200 gives 0.25. Because it is float division, a CityMaxBoom of 0 yields
            // Infinity or NaN rather than an exception.
            this.BoomLerp.Value = ((float) city.CityBoom) / ((float) city.CityMaxBoom);
            this.IsRuin.Value = city.IsRuin;
            this.Destroyer.Value = city.Destroyer;
        }

        public ObsVal<int> Level { get; private set; }

        public ObsVal<Assets.Src.SG.M.MWorld.Domain.CityPlace> CityPlace { get; private set; }

        public ObsVal<string> LevelFormat { get; private set; }

        public ObsVal<bool> Protecting { get; private set; }

        public ObsVal<float> BoomLerp { get; private set; }

        public ObsVal<bool> IsRuin { get; private set; }

        public ObsVal<Assets.Src.SG.M.MCommon.PlayerInfo.Domain.BasicPlayer> Destroyer { get; private set; }
    }
}
