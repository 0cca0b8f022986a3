/*
 * Names scope kinds with codes 0, 1 and 4, so 2 and 3 have no names.
 */
namespace Assets.Src.SG.Server.Enum
{
    public enum SGScopeType
    {
        ONLINE = 0,
        TEST = 1,
        AUDIT = 4,
    }
}
