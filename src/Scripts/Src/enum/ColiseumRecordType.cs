/// <summary>
/// Two values numbered from 1: PERSON is 1 and ALL is 2.
/// </summary>
enum ColiseumRecordType {
    PERSON = 1,
    ALL
}
