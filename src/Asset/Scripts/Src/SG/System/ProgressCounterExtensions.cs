/*
 * Fills a progress counter by setting its step to TotalStep, then returns a one-frame wait that
 * the caller can yield on before moving on.
 */
using Assets.Src.Core.Common;
using FF.Worker;

namespace Assets.Src.SG.System
{
    static class ProgressCounterExtensions
    {
        /// <summary>
        /// 计数到满，等一帧让进度界面看到完成
        /// </summary>
        public static Yieldable CountComplete(this ProgressCounter counter)
        {
            counter.SetStep(counter.TotalStep);
            return Jobs.WaitFrames(1u);
        }
    }
}
