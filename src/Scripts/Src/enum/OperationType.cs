/// <summary>
/// Three values numbered from 1: EMPTY 1, REPORT 2 and LINK 3.
/// </summary>
enum OperationType {
    EMPTY = 1,
    REPORT,
    LINK
}
