/// <summary>
/// Groups string constants that serve as parameter keys, each mapping a constant name to camelCase
/// text. Every key matches its constant's name except BUY_TIME, whose text is "buyTimes". Because
/// the fields are const, their values are inlined into code that uses them.
/// </summary>
public static class ExtParamNames
{
    public const string BUILDING = "building";
    public const string IMPERIAL_CITY = "imperialCity";
    public const string PLAYER = "player";
    public const string MISSION_PACK = "missionPack";
    public const string LEVEL = "level";
    public const string REMAIN_TIMES = "remainTimes";
    public const string STREN_LEVEL = "strenLevel";
    public const string STAR = "star";
    public const string VIP_LEVEL = "vipLevel";
    public const string BUY_TIME = "buyTimes";
    public const string MARCH_SPEED_UP_TIME = "marchSpeedUpTime";
    public const string NUM = "num";
    public const string TYPE = "type";
    public const string CITY_PLACE = "cityPlace";
    public const string TROOP_LEVEL = "troopLevel";
    public const string LEGION_POSITION = "legionPosition";
    public const string PF_MARK = "pfMark";
}
