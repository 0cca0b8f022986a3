/*
 * One place within a treasure, identified by its model's item ID; GeneralTreasure sets Opened and
 * sorts its place list on it.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    class GeneralTreasurePlace : BasicItem<GeneralTreasurePlaceModel>
    {
        public GeneralTreasurePlace(GeneralTreasurePlaceModel model)
            : base(model)
        {
        }

        public override long ID { get { return Model.ItemID; } }

        public bool Opened { get; set; }
    }
}
