/*
 * Domain item for an imperial award. ImperialAward wraps an ImperialAwardModel, takes its ID from
 * the model's ItemID, and carries settable X and Y values. The model reports its item type as
 * IMPERIAL_AWARD.
 */
using FF.IOC.Injection;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MImperialAward.Domain
{
    class ImperialAward : BasicItem<ImperialAwardModel>
    {
        public ImperialAward(ImperialAwardModel model)
            :base(model)
        {

        }

        public override long ID
        {
            get { return Model.ItemID; }
        }

        public long X
        {
            get;
            set;
        }

        public long Y
        {
            get;
            set;
        }
    }

    class ImperialAwardModel : BasicItemModel
    {
        public ImperialAwardModel()
        {
            
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.IMPERIAL_AWARD; }
        }
    }
}
