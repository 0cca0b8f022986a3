namespace FF.Worker
{
    /// <summary>
    /// 作业（Job）中可以 yield return 的等待对象
    /// </summary>
    public interface Yieldable
    {
        /// <summary>
        /// 等待是否结束；结束后作业继续执行
        /// </summary>
        bool Finished { get; }

        /// <summary>
        /// 结束时是否同时结束正在等待的作业
        /// </summary>
        bool FinishJob { get; }

        /// <summary>
        /// 作业 yield 出本对象时调用一次
        /// </summary>
        void OnYield(Job job, Worker worker);

        /// <summary>
        /// 作业等待本对象期间每帧调用
        /// </summary>
        void OnFrame(Job job, Worker worker);
    }

    /// <summary>
    /// 可以取消的操作
    /// </summary>
    public interface Cancelable
    {
        bool Canceled { get; }

        void Cancel();
    }
}
