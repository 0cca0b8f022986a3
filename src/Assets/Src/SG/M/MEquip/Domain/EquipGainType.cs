/*
 * Equipment gain sources valued zero to three, from mission to legion shop.
 */
namespace Assets.Src.SG.M.MEquip.Domain
{
    public enum EquipGainType
    {
        MISSION = 0, EQUIP_CAMPAIGIN = 1, DRAW_EQUIP = 2, LEGION_SHOP = 3
    }
}
