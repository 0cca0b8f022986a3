/// <summary>
/// Five tab values numbered in order from 1, BOX 1 through TARGET_2 5.
/// </summary>
public enum OSActivityTabType {
    BOX = 1,
    DAILY_WELFARE,
    TARGET_1,
    DAILY_PAYPLAN,
    TARGET_2
}
