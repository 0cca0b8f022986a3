/*
 * Supplies an integer prompt value for each FuncPromptType.
 */
namespace Assets.Src.SG.M.MCommon.FuncPrompt
{
    interface FuncPromptProvider
    {
        int GetFuncPromptValue(FuncPromptType type);
    }
}
