/*
 * Base view data for one map place, holding position, type, name and the going flag. Init creates
 * the defaults and Update copies the values from a Place. The mine and ornamental subtypes extend
 * both methods, calling the base version first.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.System.Domain;
    using FF.Common;
    using FF.Event.Observable;
    using Assets.Src.SG.M.MWorld.Domain;

    class PlaceViewData : ViewData
    {
        public PlaceViewData()
        {
        }

        public ObsVal<Pos> Position { get; private set; }
        public ObsVal<PlaceType> Type { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<bool> Going { get; private set; }

        protected override void Init()
        {
            Position = NewVal(Pos.P0);
            Type = NewVal(PlaceType.ORNAMENTAL);
            Name = NewVal(string.Empty);
            Going = NewVal(false);
        }

        /// <summary>
        /// Virtual so subtypes can cast place to their own type and add fields after these four are
        /// set.
        /// </summary>
        public virtual void Update(Place place)
        {
            Position.Value = place.Position;
            Type.Value = place.Type;
            Name.Value = place.Name;
            Going.Value = place.Going;
        }
    }
}
