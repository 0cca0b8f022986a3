/*
 * Represents one guard slot of a capital, with its shares, troop, NPC flag and rank. It is written
 * only through CapitalGuardInner, reached via Inner.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.Server.DTO;

    public class CapitalGuard : BasicItem<CapitalGuardModel>, CapitalGuardInner // 要塞驻防部队
    {
        private int mShares;
        private TroopThumb mTroop;
        private bool mIsNPC;
        private int mRank;

        public CapitalGuard(CapitalGuardModel model)
            : base(model)
        {
        }

        public CapitalGuardInner Inner
        {
            get { return this; }
        }

        public int Shares
        {
            get { return mShares; }
        }

        public TroopThumb Troop
        {
            get { return mTroop; }
        }

        public bool IsNPC
        {
            get { return mIsNPC; }
        }

        public int Rank
        {
            get { return mRank; }
        }

        public override long ID
        {
            get { return ItemID; }
        }

        void CapitalGuardInner.UpdateGuard(CapitalGuardDTO dto, bool isNPC)
        {
            mShares = dto.shares;
            // A new TroopThumb is built on each update. A slot without troops gets null, and
            // Capital.HasGuardList treats that slot as empty.
            if (dto.troops.IsNotNull())
            {
                mTroop = new TroopThumb();
                mTroop.Inner.Update(dto.troops);
            }
            else
            {
                mTroop = null;
            }
            mIsNPC = isNPC;
        }

        void CapitalGuardInner.UpdateRank(int rank)
        {
            // Stores the rank one-based, so an incoming 0 becomes 1. Callers pass a zero-based
            // position.
            mRank = rank + 1;
        }
    }
}
