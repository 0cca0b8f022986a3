/*
 * Update hooks for a capital guard: guard data, NPC flag and rank.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using Assets.Src.SG.Server.DTO;

    public interface CapitalGuardInner
    {
        void UpdateGuard(CapitalGuardDTO dto, bool isNPC);

        void UpdateRank(int rank);
    }
}
