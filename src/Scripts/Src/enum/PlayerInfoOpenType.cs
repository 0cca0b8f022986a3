/// <summary>
/// Six values numbered in order from 1, RANK 1 through MAIL 6.
/// </summary>
enum PlayerInfoOpenType {
    RANK = 1,
    CHAT,
    WORLD_SELF,
    WORLD_PLAYER,
    FRIEND,
    MAIL
}
