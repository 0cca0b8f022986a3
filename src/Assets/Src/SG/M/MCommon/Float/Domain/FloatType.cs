/*
 * Floating content kinds: word only, icon with word, or icon only.
 */
namespace Assets.Src.SG.M.MCommon.Float.Domain
{
    public enum FloatType
    {
        WORD = 1,
        ICON_AND_WORD = 2,
        ICON = 3
    }
}
