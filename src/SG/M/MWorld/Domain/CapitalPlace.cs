/*
 * Map place for a capital, pairing a position and name with its CapitalModel and, optionally, a
 * Homeland. Instances come only from the two factories. ForDTO takes the position from the DTO and
 * attaches a homeland. ForModel uses the model's own position and leaves Homeland null.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using FF.Common;
    using Assets.Src.SG.Server.DTO;

    public class CapitalPlace : Place
    {
        private CapitalModel mModel;
        private Homeland mHomeland;

        private CapitalPlace(Pos position, string name)
            : base(position, name)
        {
        }

        public static CapitalPlace ForDTO(PlaceDTO dto, CapitalModel model, Homeland homeland)
        {
            CapitalPlace place = new CapitalPlace(dto.GetPos(), model.Name);
            place.mModel = model;
            place.mHomeland = homeland;
            return place;
        }

        public static CapitalPlace ForModel(CapitalModel model)
        {
            CapitalPlace place = new CapitalPlace(model.Pos, model.Name);
            place.mModel = model;
            return place;
        }

        public CapitalModel Model
        {
            get { return mModel; }
        }

        public override PlaceType Type
        {
            get { return PlaceType.CAPITAL; }
        }

        public Homeland Homeland
        {
            get { return mHomeland; }
        }
    }
}
