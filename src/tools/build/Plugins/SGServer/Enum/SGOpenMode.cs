/*
 * Names three open modes with explicit codes 1 to 3, so zero has no name.
 */
namespace Assets.Src.SG.Server.Enum
{
    public enum SGOpenMode
    {
        UPGRADE = 1,
        BUILD = 2,
        LOGIN = 3,
    }
}
