/*
 * Typed events carrying zero to six arguments, built on base classes that store handler entries:
 * registration passes handler, priority and dispatch-once flag to Add and wraps the entry in the
 * concrete event's filter type via CreateFilter. The levels inherit from one another, so an event
 * with N arguments also takes handlers of every shorter arity, and Trigger calls each with the
 * leading arguments its delegate type accepts. Trigger walks the entries from BeginDispatch, lets
 * Accept drop removed entries and those a filter rejects, and sends handler exceptions to
 * OnHandlerError. Wait registers a waiter's Fire method as an ordinary handler.
 */
using System;

namespace FF.Event
{
    /// <summary>
    /// 无参数的事件
    /// </summary>
    public class Event : EventCore
    {
        /// <summary>
        /// Add stores the entry in the base, and CreateFilter, overridden below, wraps it; the cast
        /// matches because that override returns an EventFilter.
        /// </summary>
        public EventFilter AddHandler(Handler handler, int priority = 0, bool dispatchOnce = false)
        {
            return (EventFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler handler)
        {
            // Finding and removing the matching entry is left to the base Remove.
            Remove(handler);
        }

        /// <summary>
        /// 等待本事件下一次触发
        /// </summary>
        public EventWait Wait()
        {
            EventWait wait = new EventWait();
            // The waiter is registered like any handler, at int.MaxValue priority and not
            // dispatch-once, and keeps the returned filter in Ref so it holds a handle on its own
            // registration.
            wait.Ref = AddHandler(new Handler(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger()
        {
            // Accept runs outside the try block, so an exception thrown by a filter or by Accepted
            // leaves Trigger and the remaining entries are not visited; only handler exceptions
            // are caught.
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry))
                {
                    continue;
                }
                // The only AddHandler on this class takes a plain Handler, so the cast assumes
                // that type; an entry holding another delegate type would throw
                // InvalidCastException here, which goes to OnHandlerError like any handler
                // failure.
                try
                {
                    ((Handler)entry.Handler)();
                }
                catch (Exception ex)
                {
                    // Catching per entry keeps one failing handler from stopping the handlers
                    // after it.
                    OnHandlerError(ex);
                }
            }
        }

        private bool Accept(HandlerEntry entry)
        {
            // Removed entries are rejected before any filter runs, and Accepted is not called for
            // them.
            if (entry.Removed)
            {
                return false;
            }
            if (entry.Filters != null)
            {
                // Filters are copied with ToArray before the loop, so a filter that changes the
                // entry's filter list does not disturb this iteration.
                foreach (Delegate f in entry.Filters.ToArray())
                {
                    // Every filter here is cast straight to Func<bool>, and all must return true;
                    // the first false rejects the entry and the remaining filters are not called.
                    if (!((Func<bool>)f)())
                    {
                        return false;
                    }
                }
            }
            // Accepted is reached only by entries that passed every filter, just before their
            // handler is invoked.
            Accepted(entry);
            return true;
        }

        internal override object CreateFilter(HandlerEntry entry)
        {
            // Registrations on the no-argument event get a plain EventFilter.
            return new EventFilter(this, entry);
        }
    }

    /// <summary>
    /// 事件的第 1 层：接受 1 个参数的处理器
    /// </summary>
    public abstract class EventLevel1<TSource, TFilter> : EventRoot<TSource, TFilter>, IEventLevel1<TSource>
        where TFilter : EventFilter<TSource>
    {
        /// <summary>
        /// TFilter is the filter type the concrete event's CreateFilter returns; the cast holds as
        /// long as the two agree, as they do for each event class here.
        /// </summary>
        public TFilter AddHandler(Handler<TSource> handler, int priority = 0, bool dispatchOnce = false)
        {
            return (TFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        /// <summary>
        /// Explicit interface implementation that widens the result to EventFilter&lt;TSource&gt;,
        /// so code holding an IEventLevel1 can register without knowing TFilter.
        /// </summary>
        EventFilter<TSource> IEventLevel1<TSource>.AddHandler(Handler<TSource> handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        public void RemoveHandler(Handler<TSource> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 1 个参数（事件源）的事件
    /// </summary>
    public class Event<TSource> : EventLevel1<TSource, EventFilter<TSource>>, AbstractEvent<TSource, object, object, object, object, object>
    {
        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定）
        /// </summary>
        public EventWait<TSource> Wait()
        {
            EventWait<TSource> wait = new EventWait<TSource>();
            // Same waiter registration as the no-argument event, with a one-argument Fire so the
            // waiter receives the source.
            wait.Ref = AddHandler(new Handler<TSource>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source))
                {
                    continue;
                }
                try
                {
                    // Delegate types are tried from the widest down: a Handler<TSource> gets the
                    // source, a plain Handler gets nothing, and an entry of any other type is
                    // skipped without error.
                    Handler<TSource> h1 = entry.Handler as Handler<TSource>;
                    if (h1 != null)
                    {
                        h1(source);
                        // continue skips the narrower checks once a handler has run; the same
                        // pattern repeats at every level below.
                        continue;
                    }
                    Handler h0 = entry.Handler as Handler;
                    if (h0 != null)
                    {
                        h0();
                    }
                }
                catch (Exception ex)
                {
                    OnHandlerError(ex);
                }
            }
        }

        private bool Accept(HandlerEntry entry, TSource source)
        {
            if (entry.Removed)
            {
                return false;
            }
            if (entry.Filters != null)
            {
                foreach (Delegate f in entry.Filters.ToArray())
                {
                    // Only filters of type Func<TSource, bool> are evaluated here; a filter of any
                    // other delegate type is passed over instead of rejecting the entry.
                    Func<TSource, bool> f1 = f as Func<TSource, bool>;
                    if (f1 != null && !f1(source))
                    {
                        return false;
                    }
                }
            }
            Accepted(entry);
            return true;
        }

        internal override object CreateFilter(HandlerEntry entry)
        {
            // Gives one-argument registrations an EventFilter<TSource>, which matches the TFilter
            // cast in EventLevel1.
            return new EventFilter<TSource>(this, entry);
        }
    }

    /// <summary>
    /// 事件的第 2 层：接受 2 个参数的处理器
    /// </summary>
    public abstract class EventLevel2<TSource, TArg1, TFilter> : EventLevel1<TSource, TFilter>, IEventLevel2<TSource, TArg1>
        where TFilter : EventFilter<TSource>
    {
        /// <summary>
        /// Adds the two-argument overload on top of the inherited one, so Event&lt;TSource,
        /// TArg1&gt; accepts one- and two-argument handlers through overload resolution.
        /// </summary>
        public TFilter AddHandler(Handler<TSource, TArg1> handler, int priority = 0, bool dispatchOnce = false)
        {
            return (TFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        /// <summary>
        /// Lets code typed against IEventLevel2 register a two-argument handler and get the filter
        /// back as EventFilter&lt;TSource&gt;.
        /// </summary>
        EventFilter<TSource> IEventLevel2<TSource, TArg1>.AddHandler(Handler<TSource, TArg1> handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        public void RemoveHandler(Handler<TSource, TArg1> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 2 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1> : EventLevel2<TSource, TArg1, EventFilter<TSource, TArg1>>, AbstractEvent<TSource, TArg1, object, object, object, object>
    {
        /// <summary>
        /// Explicit AbstractEvent implementation: the call inside resolves to an AddHandler
        /// overload taking a plain Handler, and Trigger below still invokes such handlers with no
        /// arguments.
        /// </summary>
        EventFilter<TSource> AbstractEvent<TSource, TArg1, object, object, object, object>.AddHandler(Handler handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定）
        /// </summary>
        public EventWait<TSource, TArg1> Wait()
        {
            EventWait<TSource, TArg1> wait = new EventWait<TSource, TArg1>();
            // The waiter's Fire takes both the source and the argument.
            wait.Ref = AddHandler(new Handler<TSource, TArg1>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source, arg1))
                {
                    continue;
                }
                try
                {
                    // Example: Trigger(s, 5) calls a Handler<TSource, TArg1> as (s, 5), a
                    // Handler<TSource> as (s) and a plain Handler with no arguments; shorter
                    // handlers never see the trailing values.
                    Handler<TSource, TArg1> h2 = entry.Handler as Handler<TSource, TArg1>;
                    if (h2 != null)
                    {
                        h2(source, arg1);
                        continue;
                    }
                    Handler<TSource> h1 = entry.Handler as Handler<TSource>;
                    if (h1 != null)
                    {
                        h1(source);
                        continue;
                    }
                    Handler h0 = entry.Handler as Handler;
                    if (h0 != null)
                    {
                        h0();
                    }
                }
                catch (Exception ex)
                {
                    OnHandlerError(ex);
                }
            }
        }

        private bool Accept(HandlerEntry entry, TSource source, TArg1 arg1)
        {
            if (entry.Removed)
            {
                return false;
            }
            if (entry.Filters != null)
            {
                foreach (Delegate f in entry.Filters.ToArray())
                {
                    // A filter delegate matches at most one of these casts, so it is evaluated
                    // once, with the leading arguments its own type takes; any filter that returns
                    // false rejects the entry.
                    Func<TSource, bool> f1 = f as Func<TSource, bool>;
                    if (f1 != null && !f1(source))
                    {
                        return false;
                    }
                    // Example: with Trigger(s, 5), a Func<TSource, TArg1, bool> filter (x, n) => n
                    // > 3 passes, while a Func<TSource, bool> filter sees only s.
                    Func<TSource, TArg1, bool> f2 = f as Func<TSource, TArg1, bool>;
                    if (f2 != null && !f2(source, arg1))
                    {
                        return false;
                    }
                }
            }
            Accepted(entry);
            return true;
        }

        internal override object CreateFilter(HandlerEntry entry)
        {
            // Two-argument events hand out EventFilter<TSource, TArg1>, matching their TFilter.
            return new EventFilter<TSource, TArg1>(this, entry);
        }
    }

    /// <summary>
    /// 事件的第 3 层：接受 3 个参数的处理器
    /// </summary>
    public abstract class EventLevel3<TSource, TArg1, TArg2, TFilter> : EventLevel2<TSource, TArg1, TFilter>, IEventLevel3<TSource, TArg1, TArg2>
        where TFilter : EventFilter<TSource>
    {
        /// <summary>
        /// Adds the three-argument overload; the one- and two-argument overloads are inherited from
        /// EventLevel2 and EventLevel1.
        /// </summary>
        public TFilter AddHandler(Handler<TSource, TArg1, TArg2> handler, int priority = 0, bool dispatchOnce = false)
        {
            return (TFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        /// <summary>
        /// Widens the returned filter to EventFilter&lt;TSource&gt; for callers holding an
        /// IEventLevel3.
        /// </summary>
        EventFilter<TSource> IEventLevel3<TSource, TArg1, TArg2>.AddHandler(Handler<TSource, TArg1, TArg2> handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 3 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2> : EventLevel3<TSource, TArg1, TArg2, EventFilter<TSource, TArg1, TArg2>>, AbstractEvent<TSource, TArg1, TArg2, object, object, object>
    {
        /// <summary>
        /// Registers a no-argument handler for callers that know the event only through
        /// AbstractEvent; the overload inside is the one taking a plain Handler.
        /// </summary>
        EventFilter<TSource> AbstractEvent<TSource, TArg1, TArg2, object, object, object>.AddHandler(Handler handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2> Wait()
        {
            EventWait<TSource, TArg1, TArg2> wait = new EventWait<TSource, TArg1, TArg2>();
            // The waiter's Fire receives the source and both arguments.
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source, arg1, arg2))
                {
                    continue;
                }
                try
                {
                    // Example: Trigger(s, a, b) calls a three-argument handler with (s, a, b), a
                    // two-argument one with (s, a), a one-argument one with (s) and a plain
                    // Handler with nothing.
                    Handler<TSource, TArg1, TArg2> h3 = entry.Handler as Handler<TSource, TArg1, TArg2>;
                    if (h3 != null)
                    {
                        h3(source, arg1, arg2);
                        continue;
                    }
                    Handler<TSource, TArg1> h2 = entry.Handler as Handler<TSource, TArg1>;
                    if (h2 != null)
                    {
                        h2(source, arg1);
                        continue;
                    }
                    Handler<TSource> h1 = entry.Handler as Handler<TSource>;
                    if (h1 != null)
                    {
                        h1(source);
                        continue;
                    }
                    Handler h0 = entry.Handler as Handler;
                    if (h0 != null)
                    {
                        h0();
                    }
                }
                catch (Exception ex)
                {
                    OnHandlerError(ex);
                }
            }
        }

        private bool Accept(HandlerEntry entry, TSource source, TArg1 arg1, TArg2 arg2)
        {
            if (entry.Removed)
            {
                return false;
            }
            if (entry.Filters != null)
            {
                // Each filter is tried against the one-, two- and three-argument predicate types
                // in turn; only the cast that succeeds runs it, and the first false result rejects
                // the entry.
                foreach (Delegate f in entry.Filters.ToArray())
                {
                    Func<TSource, bool> f1 = f as Func<TSource, bool>;
                    if (f1 != null && !f1(source))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, bool> f2 = f as Func<TSource, TArg1, bool>;
                    if (f2 != null && !f2(source, arg1))
                    {
                        return false;
                    }
                    // A three-argument filter is the only kind here that sees arg2.
                    Func<TSource, TArg1, TArg2, bool> f3 = f as Func<TSource, TArg1, TArg2, bool>;
                    if (f3 != null && !f3(source, arg1, arg2))
                    {
                        return false;
                    }
                }
            }
            Accepted(entry);
            return true;
        }

        internal override object CreateFilter(HandlerEntry entry)
        {
            // Three-argument events hand out EventFilter<TSource, TArg1, TArg2>.
            return new EventFilter<TSource, TArg1, TArg2>(this, entry);
        }
    }

    /// <summary>
    /// 事件的第 4 层：接受 4 个参数的处理器
    /// </summary>
    public abstract class EventLevel4<TSource, TArg1, TArg2, TArg3, TFilter> : EventLevel3<TSource, TArg1, TArg2, TFilter>, IEventLevel4<TSource, TArg1, TArg2, TArg3>
        where TFilter : EventFilter<TSource>
    {
        /// <summary>
        /// Adds the four-argument overload; the narrower overloads come from EventLevel3 down to
        /// EventLevel1.
        /// </summary>
        public TFilter AddHandler(Handler<TSource, TArg1, TArg2, TArg3> handler, int priority = 0, bool dispatchOnce = false)
        {
            return (TFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        /// <summary>
        /// Exposes this registration to code typed against IEventLevel4, returning the filter as
        /// EventFilter&lt;TSource&gt;.
        /// </summary>
        EventFilter<TSource> IEventLevel4<TSource, TArg1, TArg2, TArg3>.AddHandler(Handler<TSource, TArg1, TArg2, TArg3> handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 4 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2, TArg3> : EventLevel4<TSource, TArg1, TArg2, TArg3, EventFilter<TSource, TArg1, TArg2, TArg3>>, AbstractEvent<TSource, TArg1, TArg2, TArg3, object, object>
    {
        /// <summary>
        /// Same no-argument registration path as the other events implementing AbstractEvent; here
        /// the last two type arguments of that interface are object.
        /// </summary>
        EventFilter<TSource> AbstractEvent<TSource, TArg1, TArg2, TArg3, object, object>.AddHandler(Handler handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3> Wait()
        {
            EventWait<TSource, TArg1, TArg2, TArg3> wait = new EventWait<TSource, TArg1, TArg2, TArg3>();
            // The waiter's Fire takes the source and three arguments.
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2, TArg3>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source, arg1, arg2, arg3))
                {
                    continue;
                }
                try
                {
                    // Dispatch tries five delegate types from widest to narrowest, so Trigger(s,
                    // a, b, c) gives a Handler<TSource, TArg1> only (s, a).
                    Handler<TSource, TArg1, TArg2, TArg3> h4 = entry.Handler as Handler<TSource, TArg1, TArg2, TArg3>;
                    if (h4 != null)
                    {
                        h4(source, arg1, arg2, arg3);
                        continue;
                    }
                    Handler<TSource, TArg1, TArg2> h3 = entry.Handler as Handler<TSource, TArg1, TArg2>;
                    if (h3 != null)
                    {
                        h3(source, arg1, arg2);
                        continue;
                    }
                    Handler<TSource, TArg1> h2 = entry.Handler as Handler<TSource, TArg1>;
                    if (h2 != null)
                    {
                        h2(source, arg1);
                        continue;
                    }
                    Handler<TSource> h1 = entry.Handler as Handler<TSource>;
                    if (h1 != null)
                    {
                        h1(source);
                        continue;
                    }
                    Handler h0 = entry.Handler as Handler;
                    if (h0 != null)
                    {
                        h0();
                    }
                }
                catch (Exception ex)
                {
                    OnHandlerError(ex);
                }
            }
        }

        private bool Accept(HandlerEntry entry, TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            if (entry.Removed)
            {
                return false;
            }
            if (entry.Filters != null)
            {
                // Up to four predicate casts are tried per filter; a four-argument filter sees
                // every value passed to Trigger, a one-argument filter only the source.
                foreach (Delegate f in entry.Filters.ToArray())
                {
                    Func<TSource, bool> f1 = f as Func<TSource, bool>;
                    if (f1 != null && !f1(source))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, bool> f2 = f as Func<TSource, TArg1, bool>;
                    if (f2 != null && !f2(source, arg1))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, bool> f3 = f as Func<TSource, TArg1, TArg2, bool>;
                    if (f3 != null && !f3(source, arg1, arg2))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, TArg3, bool> f4 = f as Func<TSource, TArg1, TArg2, TArg3, bool>;
                    if (f4 != null && !f4(source, arg1, arg2, arg3))
                    {
                        return false;
                    }
                }
            }
            Accepted(entry);
            return true;
        }

        internal override object CreateFilter(HandlerEntry entry)
        {
            // Four-argument events hand out EventFilter<TSource, TArg1, TArg2, TArg3>.
            return new EventFilter<TSource, TArg1, TArg2, TArg3>(this, entry);
        }
    }

    /// <summary>
    /// 事件的第 5 层：接受 5 个参数的处理器
    /// </summary>
    public abstract class EventLevel5<TSource, TArg1, TArg2, TArg3, TArg4, TFilter> : EventLevel4<TSource, TArg1, TArg2, TArg3, TFilter>, IEventLevel5<TSource, TArg1, TArg2, TArg3, TArg4>
        where TFilter : EventFilter<TSource>
    {
        /// <summary>
        /// Adds the five-argument overload; a call with a handler of any shorter arity binds to an
        /// inherited overload instead.
        /// </summary>
        public TFilter AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4> handler, int priority = 0, bool dispatchOnce = false)
        {
            return (TFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        /// <summary>
        /// Explicit IEventLevel5 implementation that returns the filter widened to
        /// EventFilter&lt;TSource&gt;.
        /// </summary>
        EventFilter<TSource> IEventLevel5<TSource, TArg1, TArg2, TArg3, TArg4>.AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4> handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 5 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2, TArg3, TArg4> : EventLevel5<TSource, TArg1, TArg2, TArg3, TArg4, EventFilter<TSource, TArg1, TArg2, TArg3, TArg4>>, AbstractEvent<TSource, TArg1, TArg2, TArg3, TArg4, object>
    {
        /// <summary>
        /// AbstractEvent has one remaining object slot here; the plain-Handler registration
        /// forwards to the inherited overload.
        /// </summary>
        EventFilter<TSource> AbstractEvent<TSource, TArg1, TArg2, TArg3, TArg4, object>.AddHandler(Handler handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4> Wait()
        {
            EventWait<TSource, TArg1, TArg2, TArg3, TArg4> wait = new EventWait<TSource, TArg1, TArg2, TArg3, TArg4>();
            // The waiter's Fire takes the source and four arguments.
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2, TArg3, TArg4>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source, arg1, arg2, arg3, arg4))
                {
                    continue;
                }
                try
                {
                    // Six delegate types are checked in order and only the first that matches
                    // runs, so each accepted entry's handler is invoked at most once per Trigger.
                    Handler<TSource, TArg1, TArg2, TArg3, TArg4> h5 = entry.Handler as Handler<TSource, TArg1, TArg2, TArg3, TArg4>;
                    if (h5 != null)
                    {
                        h5(source, arg1, arg2, arg3, arg4);
                        continue;
                    }
                    Handler<TSource, TArg1, TArg2, TArg3> h4 = entry.Handler as Handler<TSource, TArg1, TArg2, TArg3>;
                    if (h4 != null)
                    {
                        h4(source, arg1, arg2, arg3);
                        continue;
                    }
                    Handler<TSource, TArg1, TArg2> h3 = entry.Handler as Handler<TSource, TArg1, TArg2>;
                    if (h3 != null)
                    {
                        h3(source, arg1, arg2);
                        continue;
                    }
                    Handler<TSource, TArg1> h2 = entry.Handler as Handler<TSource, TArg1>;
                    if (h2 != null)
                    {
                        h2(source, arg1);
                        continue;
                    }
                    Handler<TSource> h1 = entry.Handler as Handler<TSource>;
                    if (h1 != null)
                    {
                        h1(source);
                        continue;
                    }
                    Handler h0 = entry.Handler as Handler;
                    if (h0 != null)
                    {
                        h0();
                    }
                }
                catch (Exception ex)
                {
                    OnHandlerError(ex);
                }
            }
        }

        private bool Accept(HandlerEntry entry, TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4)
        {
            if (entry.Removed)
            {
                return false;
            }
            if (entry.Filters != null)
            {
                // With five predicate casts per filter, an entry with k filters costs up to 5k
                // casts per Trigger, yet each filter still runs at most once.
                foreach (Delegate f in entry.Filters.ToArray())
                {
                    Func<TSource, bool> f1 = f as Func<TSource, bool>;
                    if (f1 != null && !f1(source))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, bool> f2 = f as Func<TSource, TArg1, bool>;
                    if (f2 != null && !f2(source, arg1))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, bool> f3 = f as Func<TSource, TArg1, TArg2, bool>;
                    if (f3 != null && !f3(source, arg1, arg2))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, TArg3, bool> f4 = f as Func<TSource, TArg1, TArg2, TArg3, bool>;
                    if (f4 != null && !f4(source, arg1, arg2, arg3))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, TArg3, TArg4, bool> f5 = f as Func<TSource, TArg1, TArg2, TArg3, TArg4, bool>;
                    if (f5 != null && !f5(source, arg1, arg2, arg3, arg4))
                    {
                        return false;
                    }
                }
            }
            Accepted(entry);
            return true;
        }

        internal override object CreateFilter(HandlerEntry entry)
        {
            // Five-argument events hand out EventFilter<TSource, TArg1, TArg2, TArg3, TArg4>.
            return new EventFilter<TSource, TArg1, TArg2, TArg3, TArg4>(this, entry);
        }
    }

    /// <summary>
    /// 事件的第 6 层：接受 6 个参数的处理器
    /// </summary>
    public abstract class EventLevel6<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, TFilter> : EventLevel5<TSource, TArg1, TArg2, TArg3, TArg4, TFilter>, IEventLevel6<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>
        where TFilter : EventFilter<TSource>
    {
        /// <summary>
        /// Adds the widest overload; together with the inherited ones, a six-argument event accepts
        /// handlers of every arity from one to six here.
        /// </summary>
        public TFilter AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> handler, int priority = 0, bool dispatchOnce = false)
        {
            return (TFilter)CreateFilter(Add(handler, priority, dispatchOnce));
        }

        /// <summary>
        /// Explicit IEventLevel6 implementation that returns EventFilter&lt;TSource&gt;.
        /// </summary>
        EventFilter<TSource> IEventLevel6<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>.AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 6 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> : EventLevel6<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, EventFilter<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>>, AbstractEvent<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>
    {
        /// <summary>
        /// AbstractEvent uses all six type arguments here, so no object slot remains; the
        /// plain-Handler registration forwards to the inherited overload.
        /// </summary>
        EventFilter<TSource> AbstractEvent<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>.AddHandler(Handler handler, int priority, bool dispatchOnce)
        {
            return AddHandler(handler, priority, dispatchOnce);
        }

        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> Wait()
        {
            EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> wait = new EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>();
            // The waiter's Fire takes the source and all five arguments.
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4, TArg5 arg5)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source, arg1, arg2, arg3, arg4, arg5))
                {
                    continue;
                }
                try
                {
                    // Example: Trigger(s, 1, 2, 3, 4, 5) calls a Handler<TSource, TArg1, TArg2> as
                    // (s, 1, 2) and a six-argument handler with every value.
                    Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> h6 = entry.Handler as Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>;
                    if (h6 != null)
                    {
                        h6(source, arg1, arg2, arg3, arg4, arg5);
                        continue;
                    }
                    Handler<TSource, TArg1, TArg2, TArg3, TArg4> h5 = entry.Handler as Handler<TSource, TArg1, TArg2, TArg3, TArg4>;
                    if (h5 != null)
                    {
                        h5(source, arg1, arg2, arg3, arg4);
                        continue;
                    }
                    Handler<TSource, TArg1, TArg2, TArg3> h4 = entry.Handler as Handler<TSource, TArg1, TArg2, TArg3>;
                    if (h4 != null)
                    {
                        h4(source, arg1, arg2, arg3);
                        continue;
                    }
                    Handler<TSource, TArg1, TArg2> h3 = entry.Handler as Handler<TSource, TArg1, TArg2>;
                    if (h3 != null)
                    {
                        h3(source, arg1, arg2);
                        continue;
                    }
                    Handler<TSource, TArg1> h2 = entry.Handler as Handler<TSource, TArg1>;
                    if (h2 != null)
                    {
                        h2(source, arg1);
                        continue;
                    }
                    Handler<TSource> h1 = entry.Handler as Handler<TSource>;
                    if (h1 != null)
                    {
                        h1(source);
                        continue;
                    }
                    Handler h0 = entry.Handler as Handler;
                    if (h0 != null)
                    {
                        h0();
                    }
                }
                catch (Exception ex)
                {
                    OnHandlerError(ex);
                }
            }
        }

        private bool Accept(HandlerEntry entry, TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4, TArg5 arg5)
        {
            if (entry.Removed)
            {
                return false;
            }
            if (entry.Filters != null)
            {
                // Six predicate types are tried per filter, narrowest first; a filter of none of
                // these types is ignored, so it never blocks the entry.
                foreach (Delegate f in entry.Filters.ToArray())
                {
                    Func<TSource, bool> f1 = f as Func<TSource, bool>;
                    if (f1 != null && !f1(source))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, bool> f2 = f as Func<TSource, TArg1, bool>;
                    if (f2 != null && !f2(source, arg1))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, bool> f3 = f as Func<TSource, TArg1, TArg2, bool>;
                    if (f3 != null && !f3(source, arg1, arg2))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, TArg3, bool> f4 = f as Func<TSource, TArg1, TArg2, TArg3, bool>;
                    if (f4 != null && !f4(source, arg1, arg2, arg3))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, TArg3, TArg4, bool> f5 = f as Func<TSource, TArg1, TArg2, TArg3, TArg4, bool>;
                    if (f5 != null && !f5(source, arg1, arg2, arg3, arg4))
                    {
                        return false;
                    }
                    Func<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, bool> f6 = f as Func<TSource, TArg1, TArg2, TArg3, TArg4, TArg5, bool>;
                    if (f6 != null && !f6(source, arg1, arg2, arg3, arg4, arg5))
                    {
                        return false;
                    }
                }
            }
            Accepted(entry);
            return true;
        }

        internal override object CreateFilter(HandlerEntry entry)
        {
            // Six-argument events hand out EventFilter<TSource, TArg1, TArg2, TArg3, TArg4,
            // TArg5>.
            return new EventFilter<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>(this, entry);
        }
    }

    /// <summary>
    /// 有事件源的事件的公共接口（参数不足 6 个时以 object 补齐）：可按无参数处理器登记与移除
    /// </summary>
    public interface AbstractEvent<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> : IEvent
    {
        /// <summary>
        /// Lets code that knows only the source type register a handler taking no arguments on an
        /// event of any arity from one to six; the filter comes back typed by TSource alone.
        /// </summary>
        EventFilter<TSource> AddHandler(Handler handler, int priority = 0, bool dispatchOnce = false);

        /// <summary>
        /// Counterpart of the no-argument AddHandler above, for taking such a handler off again.
        /// </summary>
        void RemoveHandler(Handler handler);
    }

    /// <summary>
    /// 按第 N 层处理器登记与移除（供显式指定类型参数的 AddHandler&lt;...&gt; / RemoveHandler&lt;...&gt; 扩展使用）
    /// </summary>
    public interface IEventLevel1<TSource>
    {
        /// <summary>
        /// Each IEventLevelN interface exposes the arity-N registration; EventLevelN implements it
        /// explicitly, so an event of arity N or more can be reached through it.
        /// </summary>
        EventFilter<TSource> AddHandler(Handler<TSource> handler, int priority = 0, bool dispatchOnce = false);

        void RemoveHandler(Handler<TSource> handler);
    }

    /// <summary>
    /// Arity-2 registration, implemented by EventLevel2 and so by every event with two or more
    /// arguments.
    /// </summary>
    public interface IEventLevel2<TSource, TArg1>
    {
        EventFilter<TSource> AddHandler(Handler<TSource, TArg1> handler, int priority = 0, bool dispatchOnce = false);

        void RemoveHandler(Handler<TSource, TArg1> handler);
    }

    /// <summary>
    /// Arity-3 registration, implemented by EventLevel3 and every deeper level.
    /// </summary>
    public interface IEventLevel3<TSource, TArg1, TArg2>
    {
        EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2> handler, int priority = 0, bool dispatchOnce = false);

        void RemoveHandler(Handler<TSource, TArg1, TArg2> handler);
    }

    /// <summary>
    /// Arity-4 registration, implemented by EventLevel4 and so by the four-, five- and six-argument
    /// events.
    /// </summary>
    public interface IEventLevel4<TSource, TArg1, TArg2, TArg3>
    {
        EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2, TArg3> handler, int priority = 0, bool dispatchOnce = false);

        void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3> handler);
    }

    /// <summary>
    /// Arity-5 registration, implemented by EventLevel5 and so by the five- and six-argument
    /// events.
    /// </summary>
    public interface IEventLevel5<TSource, TArg1, TArg2, TArg3, TArg4>
    {
        EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4> handler, int priority = 0, bool dispatchOnce = false);

        void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4> handler);
    }

    /// <summary>
    /// Arity-6 registration, implemented only by EventLevel6, the widest level.
    /// </summary>
    public interface IEventLevel6<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>
    {
        EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> handler, int priority = 0, bool dispatchOnce = false);

        void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> handler);
    }
}
