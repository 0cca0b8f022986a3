/*
 * Floating positions middle, left and right, valued one to three.
 */
namespace Assets.Src.SG.M.MCommon.Float.Domain
{
    public enum FloatPosition
    {
        MIDDLE = 1,
        LEFT = 2,
        RIGHT = 3
    }
}
