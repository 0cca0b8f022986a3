/// <summary>
/// Small enums for picking mail players and text parameter kinds, plus a struct of four floats and
/// an int mode that SLua exposes to Lua.
/// </summary>
internal enum SelectPlayerType
{
    MAIL_RECEIVER=1,
    MAIL_FIGHTER = 2
}

internal enum TransformTextParamType
{

    REMAIN = 1,//剩余时间

    ITEM_NAME = 2, //物品名称

    LEGION_POSITION = 3, //军团职位

    LEVEL = 4,//等级

    NPC_NAME = 5, //NPC名称

    PERCENT = 6, //百分比

    GIFT_AWARD_NUM = 7 //免费次数
}

[SLua.CustomLuaClass]
public struct foostruct 
{
    public float x;
    public float y;
    public float z;
    public float w;
    public int mode;
}
