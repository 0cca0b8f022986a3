/*
 * Setter interface for power: full reset, plus per-item local and single values.
 */
namespace Assets.Src.SG.M.MPlayer.Inner
{
    public interface InnerPowerStore
    {
        void Reset(long power);

        void SetLocalPower(int itemID, long power);

        void SetSinglePower(int itemID, long power);
    }
}
