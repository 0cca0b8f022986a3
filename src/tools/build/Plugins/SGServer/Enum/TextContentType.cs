using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum TextContentType
    {
        NORMAL = 0,
        DETECT = 1,            // a scout's report (TXT$detect)
        ROB_CITY_BATTLE = 2,   // a city robbery's battle report (TXT$rob_city)
        COLISEUM_BATTLE = 3,   // a coliseum challenge's battle report (TXT$coliseum)
        CAPITAL_OCCUPY = 4,    // a capital raid's report of the shares taken (TXT$capital_occupy)
    }
}
