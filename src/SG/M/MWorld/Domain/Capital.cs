/*
 * Holds client-side state for a capital on the world map: the current holder, the holder's shares
 * and legion, the rank and the guard list, on top of the static CapitalModel. Callers read this
 * state through the public members. They write it only through the CapitalInner interface, reached
 * via Inner: Update fills holder data from a CapitalDTO, and UpdateGuardList replaces the guards.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.M.MRank.Domain;
    using Assets.Src.SG.Server.DTO;

    internal class Capital : BasicItem<CapitalModel>, CapitalInner
    {
        private BasicPlayer mLord;            // 当前拥有者
        private int mLordShares;
        private IList<CapitalGuard> mGuardList;
        private Rank mRank;
        private long mLegionID;

        public Capital(CapitalModel model)
            : base(model)
        {
        }

        public CapitalInner Inner
        {
            get { return this; }
        }

        public override long ID
        {
            get { return ItemID; }
        }

        public bool HasHolder
        {
            // False before the first Update and whenever the last DTO had no lord.
            get { return mLord.IsNotNull(); }
        }

        public BasicPlayer Holder
        {
            get { return mLord; }
        }

        public int LordShares
        {
            get { return mLordShares; }
        }

        public IList<CapitalGuard> GetGuardList()
        {
            return mGuardList;
        }

        /// <summary>
        /// mGuardList is only set by UpdateGuardList, so that call must come first. The result is
        /// true only when at least one guard has a troop, so a list of empty slots counts as having
        /// no guards.
        /// </summary>
        public bool HasGuardList()
        {
            return mGuardList.Count > 0 && mGuardList.Stream().MatchAny(i => i.Troop.IsNotNull());
        }

        public Rank GetRank()
        {
            return mRank;
        }

        public long LegionID
        {
            get { return mLegionID; }
        }

        void CapitalInner.Update(CapitalDTO dto, Rank rank)
        {
            // Each update builds a new BasicPlayer instead of reusing the old one. A DTO without a
            // lord clears the holder.
            if (dto.lord.IsNotNull())
            {
                mLord = new BasicPlayer();
                mLord.Update(dto.lord);
            }
            else
            {
                mLord = null;
            }
            // lordLegion is read without a null check, so the DTO must carry it even when there is
            // no lord.
            mLegionID = dto.lordLegion.id;
            mLordShares = dto.lordShares;
            mRank = rank;
        }
        
        void CapitalInner.UpdateGuardList(IList<CapitalGuard> guardList)
        {
            mGuardList = guardList;
        }
    }
}
