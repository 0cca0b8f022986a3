/*
 * Numbering of roulette spin kinds starts at 1, so a default zero value is neither kind.
 */
namespace Assets.Src.SG.Server.Enum
{
    public enum RouletteTurnType // 转盘类型
    {
        FREE = 1,          //1：免费转(免费转不区分大小次)
        NORMAL = 2        //2：自费转
    }
}
