/// <summary>
/// 行动结果的语言键 (Local)
/// </summary>
public static class SGActionResultLA
{
	/// <summary>
	/// Each value equals its constant's own name, so the key text and the identifier match.
	/// </summary>
	public const string DEMAND_RESULT_CAN_BUY_LIST = "DEMAND_RESULT_CAN_BUY_LIST";
	public const string ACTION_RESULT_SHOW_WORD_DESC_LUA = "ACTION_RESULT_SHOW_WORD_DESC_LUA";
	public const string ACTION_RESULT_DEMAND_PROMPT_DESC_LUA = "ACTION_RESULT_DEMAND_PROMPT_DESC_LUA";
}
