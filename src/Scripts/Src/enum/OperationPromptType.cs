/// <summary>
/// A single value, RECHARGE, which is set explicitly to 1.
/// </summary>
enum OperationPromptType {
    RECHARGE = 1
}
