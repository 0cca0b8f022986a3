/*
 * Holds the three values for a capital attack: capital ID, legion ID and guard ID. All three are
 * set once in the constructor and are only read afterward.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    public class CapitalAttackParams
    {
        private int mCapitalID;
        private long mLegionID;
        private int mGuardID;

        public CapitalAttackParams(int capitalID, long legionID, int guardID)
        {
            mCapitalID = capitalID;
            mLegionID = legionID;
            mGuardID = guardID;
        }

        public int CapitalID
        {
            get { return mCapitalID; }
        }

        public long LegionID
        {
            get { return mLegionID; }
        }

        public int GuardID
        {
            get { return mGuardID; }
        }
    }
}
