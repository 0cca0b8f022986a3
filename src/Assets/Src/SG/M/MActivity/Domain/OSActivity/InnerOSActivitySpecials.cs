/*
 * Contract for refreshing activity specials from a server OSSpecialsDTO.
 */
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MActivity.Domain.OSActivity
{
    public interface InnerOSActivitySpecials
    {
        void UpdateSpecials(OSSpecialsDTO dto);
    }
}
