/*
 * Locale list with a single entry, simplified Chinese, valued zero.
 */
namespace Assets.Src.Core.Common
{
    enum LocalType
    {
        ZH_CN = 0
    }
}
