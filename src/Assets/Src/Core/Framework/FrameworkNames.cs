/*
 * String constants for view worker name, code, ID and data cache, each value matching its
 * constant's name.
 */
namespace Assets.Src.Core.Framework
{
    internal static class FrameworkNames
    {
        public const string VIEW_WORKER_NAME = "VIEW_WORKER_NAME";
        public const string VIEW_CODE = "VIEW_CODE";
        public const string VIEW_ID = "VIEW_ID";
        public const string VIEW_DATA_CACHE = "VIEW_DATA_CACHE";
    }
}
