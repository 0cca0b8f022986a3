using FF.Worker;

namespace Assets.Src.SG.M.MGuide.Domain
{
    /// <summary>
    /// 引导指令: 组的触发条件与步骤里的每一项
    /// </summary>
    public interface GuideCmd
    {
        GuideCmdType Type { get; }

        /// <summary>
        /// 执行指令, 指令完成时结束
        /// </summary>
        Yieldable Exec();

        /// <summary>
        /// 撤销指令留下的效果(高亮, 打开的引导界面等)
        /// </summary>
        void Cancel();
    }
}
