using System;

namespace FF.Event
{
    /// <summary>
    /// 无参数的事件
    /// </summary>
    public class Event : EventCore
    {
        public EventFilter AddHandler(Handler handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler handler)
        {
            Remove(handler);
        }

        /// <summary>
        /// 等待本事件下一次触发
        /// </summary>
        public EventWait Wait()
        {
            EventWait wait = new EventWait();
            wait.Ref = AddHandler(new Handler(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger()
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry))
                {
                    continue;
                }
                try
                {
                    ((Handler)entry.Handler)();
                }
                catch (Exception ex)
                {
                    OnHandlerError(ex);
                }
            }
        }
    }

    /// <summary>
    /// 事件的第 1 层：接受 1 个参数的处理器
    /// </summary>
    public abstract class EventLevel1<TSource> : EventRoot<TSource>
    {
        public EventFilter<TSource> AddHandler(Handler<TSource> handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter<TSource>(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler<TSource> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 1 个参数（事件源）的事件
    /// </summary>
    public class Event<TSource> : EventLevel1<TSource>
    {
        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定事件源）
        /// </summary>
        public EventWait<TSource> Wait()
        {
            EventWait<TSource> wait = new EventWait<TSource>();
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
    }

    /// <summary>
    /// 事件的第 2 层：接受 2 个参数的处理器
    /// </summary>
    public abstract class EventLevel2<TSource, TArg1> : EventLevel1<TSource>
    {
        public EventFilter<TSource> AddHandler(Handler<TSource, TArg1> handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter<TSource>(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler<TSource, TArg1> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 2 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1> : EventLevel2<TSource, TArg1>
    {
        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定事件源）
        /// </summary>
        public EventWait<TSource, TArg1> Wait()
        {
            EventWait<TSource, TArg1> wait = new EventWait<TSource, TArg1>();
            wait.Ref = AddHandler(new Handler<TSource, TArg1>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source))
                {
                    continue;
                }
                try
                {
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
    }

    /// <summary>
    /// 事件的第 3 层：接受 3 个参数的处理器
    /// </summary>
    public abstract class EventLevel3<TSource, TArg1, TArg2> : EventLevel2<TSource, TArg1>
    {
        public EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2> handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter<TSource>(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 3 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2> : EventLevel3<TSource, TArg1, TArg2>
    {
        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定事件源）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2> Wait()
        {
            EventWait<TSource, TArg1, TArg2> wait = new EventWait<TSource, TArg1, TArg2>();
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source))
                {
                    continue;
                }
                try
                {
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
    }

    /// <summary>
    /// 事件的第 4 层：接受 4 个参数的处理器
    /// </summary>
    public abstract class EventLevel4<TSource, TArg1, TArg2, TArg3> : EventLevel3<TSource, TArg1, TArg2>
    {
        public EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2, TArg3> handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter<TSource>(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 4 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2, TArg3> : EventLevel4<TSource, TArg1, TArg2, TArg3>
    {
        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定事件源）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3> Wait()
        {
            EventWait<TSource, TArg1, TArg2, TArg3> wait = new EventWait<TSource, TArg1, TArg2, TArg3>();
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2, TArg3>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source))
                {
                    continue;
                }
                try
                {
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
    }

    /// <summary>
    /// 事件的第 5 层：接受 5 个参数的处理器
    /// </summary>
    public abstract class EventLevel5<TSource, TArg1, TArg2, TArg3, TArg4> : EventLevel4<TSource, TArg1, TArg2, TArg3>
    {
        public EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4> handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter<TSource>(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 5 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2, TArg3, TArg4> : EventLevel5<TSource, TArg1, TArg2, TArg3, TArg4>
    {
        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定事件源）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4> Wait()
        {
            EventWait<TSource, TArg1, TArg2, TArg3, TArg4> wait = new EventWait<TSource, TArg1, TArg2, TArg3, TArg4>();
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2, TArg3, TArg4>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source))
                {
                    continue;
                }
                try
                {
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
    }

    /// <summary>
    /// 事件的第 6 层：接受 6 个参数的处理器
    /// </summary>
    public abstract class EventLevel6<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> : EventLevel5<TSource, TArg1, TArg2, TArg3, TArg4>
    {
        public EventFilter<TSource> AddHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> handler, int priority = 0, bool dispatchOnce = false)
        {
            return new EventFilter<TSource>(this, Add(handler, priority, dispatchOnce));
        }

        public void RemoveHandler(Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> handler)
        {
            Remove(handler);
        }
    }

    /// <summary>
    /// 带 6 个参数（事件源及参数）的事件
    /// </summary>
    public class Event<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> : EventLevel6<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>
    {
        /// <summary>
        /// 等待本事件下一次触发（可用 Filter 限定事件源）
        /// </summary>
        public EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> Wait()
        {
            EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5> wait = new EventWait<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>();
            wait.Ref = AddHandler(new Handler<TSource, TArg1, TArg2, TArg3, TArg4, TArg5>(wait.Fire), int.MaxValue, false);
            return wait;
        }

        public void Trigger(TSource source, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4, TArg5 arg5)
        {
            foreach (HandlerEntry entry in BeginDispatch())
            {
                if (!Accept(entry, source))
                {
                    continue;
                }
                try
                {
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
    }

}
