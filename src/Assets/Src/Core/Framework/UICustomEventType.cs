/*
 * Holds the custom UI event name "OnDrop" under the constant DROG.
 */
namespace Assets.Src.Core.Framework
{
    public static class UICustomEventNames
    {
        public const string DROG = "OnDrop";
    }
}
