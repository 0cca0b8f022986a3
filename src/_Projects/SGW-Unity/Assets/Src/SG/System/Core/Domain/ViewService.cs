/*
 * Manages view lifecycles. OpenView creates or reuses a View, pushes it onto a linked stack for
 * its ViewType and runs load and enter as a job. CloseView moves it to a closing map and runs
 * exit, unload or recycling, and unlinking as another job. A view sits in mViewMap from open until
 * close is requested, then in mClosingViewMap until its close job ends, and both jobs edit the
 * shared head map. A working counter disables the root GraphicRaycaster while interaction-blocking
 * views enter or exit, and Start must run first to create the maps.
 */
using FF.Common;
using FF.IOC;
using FF.IOC.Binding;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using UnityEngine;

namespace Assets.Src.SG.System
{
    internal class ViewService : Service
    {
        private const string VIEW_ID_GROUP_NAME = "VIEW";

        private const string RES_UPDATE = "RES_UPDATE";

        [Inject]
        Injector mInjector;

        [Inject]
        private SystemEventGroup mSEG;

        //Key -> ViewType, Value -> 该类型中最上层的View结点
        private IDictionary<ViewType, SimpleLinkNode<View>> mViewHeadMap;

        //这里放的都是PAUSE状态以上的
        //Key -> ViewID, Value -> 代表View的结点
        private IDictionary<int, SimpleLinkNode<View>> mViewMap;

        //Key -> ViewID, Value -> 代表View的结点
        private IDictionary<int, SimpleLinkNode<View>> mClosingViewMap;

        //回收的View，这些View曾经在View栈中，但由于View栈中的栈顶View关闭而收到影响，但View逻辑自身并认为此时它个关闭或者做资源释放操作是不合理的，所以进入回收池
        //Key -> ViewCode, Value -> 挂起await的View
        private IDictionary<string, View> mRecycled;

        /// <summary>
        /// Views with these codes are put into mRecycled when they close instead of being unloaded.
        /// </summary>
        private HashSet<string> mDoNotUnloadCodes;

        /// <summary>
        /// This counts interaction-blocking opens and closes in progress, and raycasting stays off
        /// while it is above zero: two overlapping opens give 1 then 2, and input returns only when
        /// both finish and it falls back to 0.
        /// </summary>
        private int mWorkingCount;

        public ViewService()
        {
        }

        private void AddWorkingCount()
        {
            if (this.mWorkingCount == 0)
            {
                SGGame.Ins.RootGraphicRaycaster.enabled = false;
            }

            ++this.mWorkingCount;

            this.Warn("11111 ---> {0}", this.mWorkingCount);
        }

        private void ReduceWorkingCount()
        {
            --this.mWorkingCount;

            if (this.mWorkingCount == 0)
            {
                SGGame.Ins.RootGraphicRaycaster.enabled = true;
            }

            this.Warn("22222 ---> {0}", this.mWorkingCount);
        }

        public bool CheckViewActive(int viewID)
        {
            return this.mViewMap.ContainsKey(viewID);
        }

        public int OpenView(string viewCode, params object[] args)
        {
            View newView;

            // A recycled view for this code is reused with its existing ID and injector, skipping
            // creation.
            if (this.mRecycled.ContainsKey(viewCode))
            {
                newView = this.mRecycled[viewCode];

                this.mRecycled.Remove(viewCode);
            }
            else
            {
                // A fresh view gets a new ID and a child injector module supplying VIEW_ID, the
                // worker name, the injector itself and an empty per-view data cache before the
                // View is resolved from it.
                var viewID = IDs.NewID(VIEW_ID_GROUP_NAME);

                var viewInjector = this.mInjector.GetObject<Injector>(viewCode) as Injector;
                var viewInjectorModule = IOCModule.Create();

                viewInjectorModule.Bind<int>().NameTo("VIEW_ID").ToObject(viewID).In(default(BindingScope));
                viewInjectorModule.Bind<string>().NameTo("VIEW_WORKER_NAME").ToObject("MAIN").In(default(BindingScope));
                viewInjectorModule.Bind<Injector>().ToObject(viewInjector).In(default(BindingScope));
                viewInjectorModule.Bind<IDictionary<int, ViewData>>().NameTo("VIEW_DATA_CACHE").ToObject(new Dictionary<int, ViewData>()).In(default(BindingScope));

                viewInjector.AddModule(viewInjectorModule, true);

                newView = viewInjector.GetObject<View>() as View;
            }

            if (newView.BlockInteractionOnInOut)
            {
                this.AddWorkingCount();
            }

            newView.InitOrReset(args);

            // The new node links to the previous head of its type and becomes the new head, so the
            // head is the most recently opened view of that type.
            var curNode = new SimpleLinkNode<View>(newView);
            SimpleLinkNode<View> headNode;
            //加入到栈顶
            if (this.mViewHeadMap.TryGetValue(newView.Type, out headNode))
            {
                curNode.Append(headNode);
            }

            this.mViewHeadMap[newView.Type] = curNode;
            // Registration happens before the open job runs, so CheckViewActive and CloseView see
            // the view immediately, even while it is still loading.
            this.mViewMap[newView.ID] = curNode;

            // Load and Enter run asynchronously, but the returned ID is usable at once.
            JobCenter.Ins.RunJob(this.DoOpenView(curNode, args));

            return newView.ID;
        }

        private IEnumerator<Yieldable> DoOpenView(SimpleLinkNode<View> node, object[] args)
        {
            this.mSEG.onViewOpen.Trigger(this, node.Value.Code, node.Value.ID);
            yield return node.Value.Load(args);
            yield return node.Value.Enter(args);

            //进入时，如果为半透明覆盖，需要将下面一个最近的非半透明View的触摸响应热区关闭
            if (node.Value.Barrier)
            {
                // CountFromHere > 1 means views of the same type lie below. ForEachValue from the
                // next node visits them and pauses each one in ENTRYED state, or closes it if
                // ExitOnPause is set.
                if (node.CountFromHere > 1)
                {
                    node.NextNode.ForEachValue(view =>
                    {
                        if (view.State == ViewState.ENTRYED)
                        {
                            this.PauseView(view);
                        }

                        return;
                    });
                }
            }

            // One extra frame passes before interaction is re-enabled and onViewOpened fires.
            yield return null;

            if (node.Value.BlockInteractionOnInOut)
            {
                this.ReduceWorkingCount();
            }

            this.mSEG.onViewOpened.Trigger(this, node.Value.Code, node.Value.ID);
        }

        public void CloseView(int viewID)
        {
            SimpleLinkNode<View> node;
            if (!this.mViewMap.TryGetValue(viewID, out node))
            {
                return;
            }

            // The close increments the counter separately, and DoCloseView decrements it, so open
            // and close each keep their own balanced pair.
            if (node.Value.BlockInteractionOnInOut)
            {
                this.AddWorkingCount();
            }

            // Moving the node to mClosingViewMap makes a repeated CloseView for this ID return
            // early, and it lets DoCloseAllView wait on both maps.
            this.mViewMap.Remove(viewID);
            this.mClosingViewMap.Add(viewID, node);

            this.DoCloseView(node).RunAsJob();
        }

        public bool CloseView(string viewCode)
        {
            // Only the first open view with this code is closed, and false is returned when none
            // is open; views already closing are not matched.
            var node = this.mViewMap.Values.Stream().Filter(i => i.Value.Code == viewCode).GetFirst();
            if (node.HasValue)
            {
                this.CloseView(node.Value.Value.ID);
                return true;
            }
            else
            {
                return false;
            }
        }

        public IEnumerator<Yieldable> WaitViewState(int viewID, ViewState state)
        {
            SimpleLinkNode<View> node;
            // An ID missing from mViewMap, whether unknown or already closing, ends the wait at
            // once; otherwise the state is polled once per yield until it matches.
            if (this.mViewMap.TryGetValue(viewID, out node))
            {
                while (node.Value.State != state)
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// 打开资源更新进度界面(RES_UPDATE)，进度计数器总量为 total，计满后界面自行关闭
        /// <para>返回值在界面进入后结束</para>
        /// </summary>
        public Yieldable UpProgress(int total, out ProgressCounter counter)
        {
            var pc = ProgressCounter.Create(total);
            // pc and false become the view's open arguments for InitOrReset, Load and Enter, and
            // the job below closes the view once pc reports Completed.
            var viewID = this.OpenView(RES_UPDATE, pc, false);
            this.CloseOnCompleted(viewID, pc).RunAsJob();
            counter = pc;
            return this.WaitViewState(viewID, ViewState.ENTRYED).RunAsJob();
        }

        private IEnumerator<Yieldable> CloseOnCompleted(int viewID, ProgressCounter counter)
        {
            yield return Jobs.Wait(() => counter.Completed);
            this.CloseView(viewID);
        }

        public Yieldable CloseAllView()
        {
            return this.DoCloseAllView().RunAsJob();
        }

        private IEnumerator<Yieldable> DoCloseAllView()
        {
            // Keys are copied because CloseView removes entries from mViewMap, and the descending
            // sort closes higher IDs first.
            var keys = new List<int>(this.mViewMap.Keys);
            keys.Stream().Sort((a, b) => b - a).ForEach(i =>
            {
                this.CloseView(i);

                return;
            });

            // Recycled views are unloaded only after every close job has finished, because
            // DoCloseView may still add to mRecycled.
            yield return Jobs.Wait(() =>
            {
                return this.mViewMap.IsBlank() && this.mClosingViewMap.IsBlank();
            });

            if (this.mRecycled.IsNotBlank())
            {
                this.mRecycled.Values.Stream().ForEach(i =>
                {
                    i.Unload();

                    return;
                });

                this.mRecycled.Clear();
            }
        }

        private IEnumerator<Yieldable> DoCloseView(SimpleLinkNode<View> node)
        {
            this.mSEG.onViewClose.Trigger(this, node.Value.Code, node.Value.ID);

            //退出时，如果为半透明覆盖，需要将下面一个最近的非半透明View的触摸响应热区打开
            if (node.Value.State == ViewState.ENTRYED && node.Value.Barrier)
            {
                if (node.CountFromHere > 1)
                {
                    var curNode = node.NextNode;
                    while (curNode.IsNotNull())
                    {
                        if (curNode.Value.State == ViewState.PAUSE)
                        {
                            curNode.Value.Continue();
                        }

                        if (curNode.Value.Barrier)
                        {
                            break;
                        }

                        curNode = curNode.NextNode;
                    }
                }
            }

            // Exit completes, then one more frame passes before resources are released.
            yield return node.Value.Exit();
            yield return null;

            var viewCode = node.Value.Code;
            // Only one view per kept code is recycled; if one is already waiting, this one is
            // unloaded, and OpenView later takes the recycled one back by code.
            if (this.mDoNotUnloadCodes.Contains(viewCode) && !this.mRecycled.ContainsKey(viewCode))
            {
                this.mRecycled[viewCode] = node.Value;
            }
            else
            {
                node.Value.Unload();
            }

            if (node.Value.BlockInteractionOnInOut)
            {
                this.ReduceWorkingCount();
            }

            // A head node hands the head to the next node, or the type's entry is dropped when it
            // was the only node, while an inner node is simply unlinked.
            if (node.IsFirstNode)
            {
                if (node.CountFromHere > 1)
                {
                    var nextNode = node.NextNode;
                    node.Remove();
                    this.mViewHeadMap[node.Value.Type] = nextNode;
                }
                else
                {
                    this.mViewHeadMap.Remove(node.Value.Type);
                }
            }
            else
            {
                node.Remove();
            }

            this.mClosingViewMap.Remove(node.Value.ID);

            this.mSEG.onViewClosed.Trigger(this, node.Value.Code, node.Value.ID);
            // The node is disposed last, after observers of onViewClosed have run.
            node.Dispose();
        }

        private void PauseView(View view)
        {
            // Views flagged ExitOnPause are fully closed instead of paused when covered by a
            // barrier.
            if (view.ExitOnPause)
            {
                this.CloseView(view.ID);
            }
            else
            {
                view.Pause();
            }
        }

        IEnumerator<Yieldable> Service.Start()
        {
            this.mViewMap = new Dictionary<int, SimpleLinkNode<View>>();
            this.mViewHeadMap = new Dictionary<ViewType, SimpleLinkNode<View>>();
            this.mClosingViewMap = new Dictionary<int, SimpleLinkNode<View>>();

            this.mRecycled = new Dictionary<string, View>();
            this.mDoNotUnloadCodes = new HashSet<string>();

            yield return null;
        }

        void Service.Stop()
        {
            // Active views are unloaded only on restart, each failure is swallowed so one failing
            // Unload does not stop the rest, and views still closing are not unloaded here.
            if (SGGame.Ins.Restarting)
            {
                foreach (var node in this.mViewMap.Values)
                {
                    try
                    {
                        node.Value.Unload();
                    }
                    catch (Exception)
                    { }
                }
            }

            this.mViewMap.Clear();
            this.mViewHeadMap.Clear();
            this.mClosingViewMap.Clear();

            // Recycled views are unloaded on every stop, restart or not.
            this.mRecycled.Values.Stream().ForEach(i =>
            {
                i.Unload();

                return;
            });

            this.mRecycled.Clear();
        }
    }
}
