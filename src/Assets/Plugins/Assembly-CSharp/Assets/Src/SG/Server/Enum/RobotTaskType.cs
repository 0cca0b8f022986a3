/*
 * Robot task kinds; NOTICE is the only one and is valued 1, so a default zero matches none.
 */
namespace Assets.Src.SG.Server.Enum
{
    public enum RobotTaskType
    {
        NOTICE = 1
    }
}
