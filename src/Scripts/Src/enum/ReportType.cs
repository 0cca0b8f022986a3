/// <summary>
/// Four values numbered from 1: ROB 1, DETECT 2, COLISEUM 3 and STATION 4.
/// </summary>
public enum ReportType
{
    ROB = 1,
    DETECT,
    COLISEUM,
    STATION
}
