/*
 * Building states none, buildable and builded, valued zero to two.
 */
namespace Assets.Src.SG.M.MBuilding.Domain
{
    public enum BuildingState
    {
        NONE = 0, BUILDABLE, BUILDED
    }
}
