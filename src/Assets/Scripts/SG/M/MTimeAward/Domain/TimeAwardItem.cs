/*
 * Runtime wrapper for one timed-award config row. It exposes the model's ItemID as its ID and
 * holds the TimeTrigger that TimeAwardService sets up for it.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MTimeAward.Domain
{
    class TimeAwardItem : BasicItem<TimeAwardItemModel>
    {
        public TimeAwardItem(TimeAwardItemModel model)
            : base(model)
        {

        }
        public override long ID
        {
            get { return Model.ItemID; }
        }

        public TimeTrigger TimeTrigger { get; set; }

    }
}
