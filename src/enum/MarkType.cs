/// <summary>
/// Four values numbered from 1: ALL 1, ENEMY 2, MINE 3 and FRIEND 4.
/// </summary>
public enum MarkType
{
    ALL = 1,
    ENEMY,
    MINE,
    FRIEND,
}
