/*
 * Runtime state for a roulette activity built on RouletteModel. The two Update overloads fill
 * different fields: one takes the finished turn count from a RouletteDTO, and the other sets the
 * free and usable turn counts. CanTurn is true when those two counts sum to more than zero; for
 * example, 0 free and 2 usable turns allow a turn.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MActivity.Domain.Roulette
{
    internal class ActivityRoulette:BasicItem<RouletteModel>
    {
        public ActivityRoulette(RouletteModel model):base(model)
        {

        }

        public void Update(RouletteDTO dto)
        {
            FinishTimes = dto.turnTimes;
        }

        public void Update(long freeTimes, long canUsetimes)
        {
            FreeTimes = freeTimes;
            CanUseTimes = canUsetimes;
        }

        public long FreeTimes { get; private  set; }
        public long FinishTimes { get; private set; }
        /// <summary>
        /// 已有的资源 比如 ColorDrawing
        /// </summary>
        public long CanUseTimes { get; private set; }
        public bool CanTurn
        {
            get
            {
                return FreeTimes + CanUseTimes > 0;
            }
        }

        public override long ID
        {
            get { return ItemID; }
        }
    }
}
