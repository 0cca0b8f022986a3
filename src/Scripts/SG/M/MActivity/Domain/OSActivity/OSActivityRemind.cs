/*
 * Snapshot of one day's reminder flags, copied from an OSDayRemindDTO at construction: the day
 * number, whether that day has a rank award, and whether it has specials. It has no setters, so a
 * newer DTO needs a new instance.
 */
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MActivity.Domain.OSActivity
{
    /// <summary>
    /// 开服X天内的提醒;
    /// </summary>
    internal class OSActivityRemind
    {
        private int mDay;
        private bool mHasRankAward;
        private bool mHasSpecials;

        public OSActivityRemind(OSDayRemindDTO dto)
        {
            mDay = dto.dayNum;
            mHasRankAward = dto.hasRankAward;
            mHasSpecials = dto.hasSpecials;
        }

        public int Day
        {
            get { return mDay; }
        }

        public bool HasRankAward
        {
            get { return mHasRankAward; }
        }

        public bool HasSpecials
        {
            get { return mHasSpecials; }
        }
    }
}
