using System.Collections.Generic;
using FF.Worker;

/// <summary>
/// 由 IEnumerator&lt;Yieldable&gt; 创建作业
/// </summary>
public static partial class FFExtensions
{
    /// <summary>
    /// 创建（尚未开始的）作业，可交给 JobCenter.RunJob 执行或直接 yield
    /// </summary>
    public static Job NewJob(this IEnumerator<Yieldable> self)
    {
        return new Job(self);
    }
}

/// <summary>
/// 等待对象的组合
/// </summary>
public static partial class FFExtensions
{
    /// <summary>
    /// 两者都结束
    /// </summary>
    public static FF.Worker.Yield.WaitAll And(this Yieldable self, Yieldable other)
    {
        return Jobs.WaitAll(self, other);
    }

    /// <summary>
    /// 任一结束
    /// </summary>
    public static FF.Worker.Yield.WaitOne Or(this Yieldable self, Yieldable other)
    {
        return Jobs.WaitOne(self, other);
    }
}
