/*
 * Soldier contract extending Fighter with a locally held alter number, calls to change it,
 * damage-driven changes and updates from a server SoldierDTO.
 */
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MBarracks.Domain
{
    public interface InnerSoldier : Fighter
    {
        long LocalAlterNumber { get; }

        void AlterNumber(long alterNumber);


        void UpdateLocalAlterNumber(int num);


        void Update(SoldierDTO dto);

        void DamageAlterNumber(long damagedAlterNum);
    }
}
