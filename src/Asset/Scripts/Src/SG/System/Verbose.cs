/*
 * Forwards formatted verbose messages to the Debug extension, logged under the Verbose type.
 */
namespace Assets.Src.SG.System
{
    /// <summary>
    /// 详细日志(调试级别)
    /// </summary>
    static class Verbose
    {
        public static void Log(string format, params object[] args)
        {
            typeof(Verbose).Debug(format, args);
        }
    }
}
