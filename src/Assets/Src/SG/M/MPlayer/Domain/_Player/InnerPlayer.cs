/*
 * Interface for setting the player's head ID and head pendant ID.
 */
namespace Assets.Src.SG.M.MPlayer.Domain
{
    public interface InnerPlayer
    {
        void SetHeadID(int headID);

        void SetHeadPendantID(int headPendantID);
    }
}
