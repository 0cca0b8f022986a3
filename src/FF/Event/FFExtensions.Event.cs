/*
 * Extension methods that let callers write the type arguments explicitly, as in AddHandler<int,
 * string>(...), for events taking one to six arguments and for EventFilter. Each method only
 * forwards its arguments to the matching member of the receiving interface or filter and returns
 * what that member returns. Priority, one-shot dispatch and filtering therefore behave exactly as
 * the underlying event defines them.
 */
using FF.Event;

/// <summary>
/// 显式指定类型参数的 AddHandler&lt;...&gt; / RemoveHandler&lt;...&gt; / Filter&lt;T&gt; 调用形式
/// </summary>
public static partial class FFExtensions
{
    /// <summary>
    /// Returns an EventFilter typed on the first argument only, at every arity, so a filter chained
    /// on the result is a Func over T1 alone.
    /// </summary>
    public static EventFilter<T1> AddHandler<T1>(this IEventLevel1<T1> self, Handler<T1> handler, int priority = 0, bool dispatchOnce = false)
    {
        return self.AddHandler(handler, priority, dispatchOnce);
    }

    public static void RemoveHandler<T1>(this IEventLevel1<T1> self, Handler<T1> handler)
    {
        self.RemoveHandler(handler);
    }

    /// <summary>
    /// Same pattern as the one-argument form: the defaults, priority 0 and dispatchOnce false, are
    /// repeated here and reach the interface unchanged.
    /// </summary>
    public static EventFilter<T1> AddHandler<T1, T2>(this IEventLevel2<T1, T2> self, Handler<T1, T2> handler, int priority = 0, bool dispatchOnce = false)
    {
        return self.AddHandler(handler, priority, dispatchOnce);
    }

    public static void RemoveHandler<T1, T2>(this IEventLevel2<T1, T2> self, Handler<T1, T2> handler)
    {
        self.RemoveHandler(handler);
    }

    public static EventFilter<T1> AddHandler<T1, T2, T3>(this IEventLevel3<T1, T2, T3> self, Handler<T1, T2, T3> handler, int priority = 0, bool dispatchOnce = false)
    {
        return self.AddHandler(handler, priority, dispatchOnce);
    }

    public static void RemoveHandler<T1, T2, T3>(this IEventLevel3<T1, T2, T3> self, Handler<T1, T2, T3> handler)
    {
        self.RemoveHandler(handler);
    }

    public static EventFilter<T1> AddHandler<T1, T2, T3, T4>(this IEventLevel4<T1, T2, T3, T4> self, Handler<T1, T2, T3, T4> handler, int priority = 0, bool dispatchOnce = false)
    {
        return self.AddHandler(handler, priority, dispatchOnce);
    }

    public static void RemoveHandler<T1, T2, T3, T4>(this IEventLevel4<T1, T2, T3, T4> self, Handler<T1, T2, T3, T4> handler)
    {
        self.RemoveHandler(handler);
    }

    public static EventFilter<T1> AddHandler<T1, T2, T3, T4, T5>(this IEventLevel5<T1, T2, T3, T4, T5> self, Handler<T1, T2, T3, T4, T5> handler, int priority = 0, bool dispatchOnce = false)
    {
        return self.AddHandler(handler, priority, dispatchOnce);
    }

    public static void RemoveHandler<T1, T2, T3, T4, T5>(this IEventLevel5<T1, T2, T3, T4, T5> self, Handler<T1, T2, T3, T4, T5> handler)
    {
        self.RemoveHandler(handler);
    }

    public static EventFilter<T1> AddHandler<T1, T2, T3, T4, T5, T6>(this IEventLevel6<T1, T2, T3, T4, T5, T6> self, Handler<T1, T2, T3, T4, T5, T6> handler, int priority = 0, bool dispatchOnce = false)
    {
        return self.AddHandler(handler, priority, dispatchOnce);
    }

    public static void RemoveHandler<T1, T2, T3, T4, T5, T6>(this IEventLevel6<T1, T2, T3, T4, T5, T6> self, Handler<T1, T2, T3, T4, T5, T6> handler)
    {
        self.RemoveHandler(handler);
    }

    /// <summary>
    /// Calls EventFilter's own Filter member with the predicate and hands back its result, so the
    /// explicit &lt;T&gt; form can be chained after an AddHandler&lt;...&gt; call.
    /// </summary>
    public static EventFilter<T> Filter<T>(this EventFilter<T> self, System.Func<T, bool> filter)
    {
        return self.Filter(filter);
    }
}
