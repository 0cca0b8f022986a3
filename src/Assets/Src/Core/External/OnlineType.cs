/*
 * Online load levels numbered from one: idle, smooth, busy, full, new.
 */
namespace Assets.Src.Core.External
{
    public enum OnlineType
    {
        IDLE = 1,

        SMOOTH,

        BUSY,

        FULL,

        NEW
    }
}
