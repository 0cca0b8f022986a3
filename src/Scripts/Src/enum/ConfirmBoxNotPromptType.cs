/// <summary>
/// EMPTY is set to 0 explicitly, and UPGRADE_LEADER_SHIP follows as 1.
/// </summary>
enum ConfirmBoxNotPromptType{
    EMPTY = 0,
    UPGRADE_LEADER_SHIP
}
