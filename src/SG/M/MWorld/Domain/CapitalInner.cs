/*
 * Update hooks for a capital: its data together with a rank, and its guard list.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using global::System.Collections.Generic;
    using Assets.Src.SG.M.MRank.Domain;
    using Assets.Src.SG.Server.DTO;

    internal interface CapitalInner
    {
        void Update(CapitalDTO dto, Rank rank);

        void UpdateGuardList(IList<CapitalGuard> guardList);
    }
}
