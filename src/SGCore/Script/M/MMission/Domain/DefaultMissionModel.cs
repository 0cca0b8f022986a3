/*
 * Concrete MissionModel subclass with no members of its own.
 */
namespace Assets.Src.SG.M.MMission.Domain
{
    internal class DefaultMissionModel : MissionModel
    {
    }
}
