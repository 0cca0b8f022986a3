/*
 * Delegate types for event handlers taking zero to six arguments. The observable collections raise
 * three-argument ones, passing themselves first as the source, then the key or index, then the
 * value.
 */
namespace FF.Event
{
    /// <summary>
    /// 事件处理器（参数依次为事件源和事件参数）
    /// </summary>
    public delegate void Handler();
    public delegate void Handler<T1>(T1 a1);
    public delegate void Handler<T1, T2>(T1 a1, T2 a2);
    public delegate void Handler<T1, T2, T3>(T1 a1, T2 a2, T3 a3);
    public delegate void Handler<T1, T2, T3, T4>(T1 a1, T2 a2, T3 a3, T4 a4);
    public delegate void Handler<T1, T2, T3, T4, T5>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5);
    public delegate void Handler<T1, T2, T3, T4, T5, T6>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6);
}
