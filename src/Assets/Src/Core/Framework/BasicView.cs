/*
 * Defines the base class for a view that moves through a fixed state sequence. Init or Reset comes
 * first, then Load, then Enter, with Pause and Continue while entered, then Exit, and finally
 * Unload. Its dependencies are injected and each step is forwarded to the paired presenter. Each
 * public View method checks or sets mState and calls the presenter hooks in a fixed order around
 * the subclass's Do methods. Load, Enter and Exit run as jobs on the named view worker. A separate
 * activation counter pairs Activate with Activated and Deactivate with Deactivated, and UI events
 * are enabled only while the view is entered.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Binding;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Common;
using FF.Event;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.Core.Framework
{
    abstract class BasicView<TPresenter> : View where TPresenter : Presenter
    {
        [Inject(false), Named("VIEW_CODE")]
        string mCode;
        [Inject(false), Named("VIEW_WORKER_NAME")]
        string mViewWorkerName;
        [Inject(false)]
        TPresenter mPresenter;
        [Inject(false)]
        ViewType mType;
        [Inject(false), Named("VIEW_ID")]
        Int32 mID;
        [Inject(false)]
        Injector mInjector;
        [Inject(false)]
        ViewService mViewService;
        [Inject]
        VisualService mVisualService;
        [Inject]
        ResService mResService;

        [Inject]
        SGViewFacade mViewFacade;

        [Inject(false), Named("VIEW_DATA_CACHE")]
        IDictionary<int, ViewData> mViewDataCache;

        /// <summary>
        /// Created in InitOrReset on first init and disposed in Unload. Its Enabled flag is
        /// switched on at the end of Enter and Continue and off at the start of Exit and Pause.
        /// </summary>
        UIEventAgent mUIEventAgent;

        ViewState mState = ViewState.UNLOADED;
        VisualContainer mContainer;
        /// <summary>
        /// Created lazily by NewResGhost. Every ghost in it has its resources handed back to
        /// mResService in Unload.
        /// </summary>
        List<ResGhost> mGhosts;

        protected int ID { get { return mID; } }
        protected VisualContainer Container { get { return mContainer; } }
        protected UIEventAgent UIEvent { get { return mUIEventAgent; } }
        protected ViewService ViewService { get { return mViewService; } }
        protected VisualService VisualService
        {
            get { return mVisualService; }
        }
        protected ResService ResService { get { return mResService; } }
        protected SGViewFacade ViewFacade { get { return mViewFacade; } }
        protected TPresenter Presenter { get { return mPresenter; } }

        string View.Code { get { return mCode; } }
        int View.ID { get { return mID; } }
        ViewType View.Type { get { return mType; } }
        protected ViewType Type { get { return mType; } }
        ViewState View.State { get { return mState; } }
        protected ViewState State { get { return mState; } }
        bool View.ExitOnPause { get { return ExitOnPause; } }

        protected string Code { get { return mCode; } }
        protected virtual bool ExitOnPause { get { return false; } }
        bool View.Barrier { get { return Barrier; } }
        /// <summary>
        /// By default only world and content views, including UI_CONTENT_UP, are barriers.
        /// Subclasses may override this.
        /// </summary>
        protected virtual bool Barrier { get { return mType.IsIn(ViewType.WORLD, ViewType.UI_CONTENT, ViewType.UI_CONTENT_UP); } }
        UIEventAgent View.UIEventAgent { get { return mUIEventAgent; } }
        bool View.BlockInteractionOnInOut { get { return BlockInteractionOnInOut; } }
        protected virtual bool BlockInteractionOnInOut { get { return true; } }

        protected virtual void AddUIClickHandler(string elementName, Handler<UIVisualElement> handler)
        {
            // The handler is attached to the shared click event and filtered by element name, so
            // it runs only for clicks on that element.
            UIEvent.onClick.AddHandler(handler).Filter(e => e.ElementName == elementName);
        }

        protected virtual void AddUIClickHandler(string elementName, Handler handler)
        {
            UIEvent.onClick.AddHandler(handler).Filter(e => e.ElementName == elementName);
        }

        void View.InitOrReset(object[] args)
        {
            // A fresh view is initialised and an exited view is reset for reuse. Any other state
            // throws with the view code and current state.
            if (this.mState == ViewState.UNLOADED)
            {
                InnerDoInit(args);
            }
            else if (mState == ViewState.EXITED)
            {
                InnerDoReset(args);
            }
            else
            {
                throw new Exception("InitOrReset: 状态不对 -> {0} : {1}".Formatx(Code, this.mState));
            }
        }

        Yieldable View.Load(object[] args)
        {
            // After a first init the full load runs as a job on the view worker, and the state
            // passes through LOADING to LOADED.
            if (mState == ViewState.INITED)
            {
                return InnerDoLoad(args).RunAsJob(mViewWorkerName);
            }
            if (mState == ViewState.RESETED)
            {
                // After a reset, DoLoad is skipped and the state jumps straight to LOADED.
                mState = ViewState.LOADED;
                //... 跳过了 DoLoad 的加载...，空转一帧，保持时序
                return Jobs.WaitFrames(1u);
            }
            // Calling Load from any state other than INITED or RESETED throws.
            throw new Exception("Load: 状态不对 -> {0} : {1}".Formatx(Code, mState));
        }

        void View.Unload()
        {
            // UI events are torn down first so no handler runs while the view is being dismantled.
            mUIEventAgent.Dispose(); mUIEventAgent = null;
            //presenter logic
            var presenter = Presenter;
            // The presenter hears OnViewUnload before the subclass's DoUnload and hears
            // OnViewUnloaded after the container is gone and the state is UNLOADED.
            presenter.OnViewUnload();
            //view logic
            DoUnload();
            if (mGhosts.IsNotBlank())
            {
                foreach (var resGhost in mGhosts)
                {
                    resGhost.BackRes(mResService);
                }
            }
            mContainer.Dispose(); mContainer = null;
            mState = ViewState.UNLOADED;

            //presenter logic
            var presenter1 = Presenter;
            presenter1.OnViewUnloaded();
            ((IDisposable)mInjector).Dispose(); mInjector = null;
            mPresenter.Dispose(); mPresenter = default(TPresenter);
            {
                // The cached view data values are copied into a list before disposing, so the loop
                // does not enumerate the dictionary itself.
                var caches = new List<ViewData>(mViewDataCache.Values);
                foreach (var viewData in caches) { viewData.Dispose(); }
                mViewDataCache = null;
            }
        }

        void View.Pause()
        {
            //disable ui events
            mUIEventAgent.Enabled = false;

            Deactivate();
            //call presenter
            var presenter = Presenter;
            presenter.OnViewPause();
            //call DoPause
            DoPause();
            mState = ViewState.PAUSE;

            //call presenter
            var presenter1 = Presenter;
            presenter1.OnViewPaused();
            Deactivated();
        }

        void View.Continue()
        {
            // Continue mirrors Enter synchronously. It returns the state to ENTRYED and enables UI
            // events only after OnViewContinued and Activated.
            Activate();
            //通知 Presenter 继续
            var presenter = Presenter;
            presenter.OnViewContinue();
            //继续View 的操作
            DoContinue();
            mState = ViewState.ENTRYED;


            //通知 Presenter 已经继续
            var presenter1 = Presenter;
            presenter1.OnViewContinued();
            Activated();

            //启用UI事件
            mUIEventAgent.Enabled = true;
        }

        Yieldable View.Enter(object[] args)
        {
            return InnerDoEnter(args).RunAsJob(mViewWorkerName);
        }

        Yieldable View.Exit()
        {
            return InnerDoExit().RunAsJob(mViewWorkerName);
        }

        void InnerDoInit(object[] args)
        {
            mUIEventAgent = new UIEventAgent();
            // The container is requested for this view's type before the presenter and DoInit run,
            // so both can already use Container.
            mContainer = mVisualService.ApplyContainer(mType, this);
            //presenter logic
            var presenter = Presenter;
            presenter.OnViewInit(args);
            //view logic
            DoInit(args);
            mState = ViewState.INITED;
        }

        void InnerDoReset(object[] args)
        {
            //presenter logic
            var presenter = Presenter;
            presenter.OnViewReset(args);
            //view logic
            DoReset(args);
            mState = ViewState.RESETED;
        }

        IEnumerator<Yieldable> InnerDoLoad(object[] args)
        {
            // LOADING covers the whole DoLoad job, and the state becomes LOADED only after that
            // job completes.
            mState = ViewState.LOADING;
            //call presenter
            var presenter = Presenter;
            presenter.OnViewLoad(args);
            //call view
            yield return DoLoad(args).RunAsJob(mViewWorkerName);
            mState = ViewState.LOADED;
            //call presenter
            var presenter1 = Presenter;
            presenter1.OnViewLoaded(args);
        }

        IEnumerator<Yieldable> InnerDoEnter(object[] args)
        {
            // Activate fires the presenter's OnViewActivate and DoActivate before DoEnter starts,
            // while Activated runs only after DoEnter finishes.
            mState = ViewState.ENTRYING;
            Activate();
            //call presenter
            var presenter = Presenter;
            presenter.OnViewEnter(args);
            //call view
            yield return Jobs.NewJob(DoEnter(args));
            mState = ViewState.ENTRYED;
            //call presenter
            var presenter1 = Presenter;
            presenter1.OnViewEntered(args);
            // Called after the state is ENTRYED and the presenter has heard OnViewEntered, so
            // clicks are accepted only once entry is fully done.
            Activated();
            //启用UI事件
            mUIEventAgent.Enabled = true;
        }

        IEnumerator<Yieldable> InnerDoExit()
        {
            // Input is cut off before any exit work starts, so no click handler runs during the
            // exit animation or logic.
            mState = ViewState.EXITING;
            //停用UI事件
            mUIEventAgent.Enabled = false;
            Deactivate();
            //call presenter
            var presenter = Presenter;
            presenter.OnViewExit();
            //call view
            yield return Jobs.NewJob(DoExit());
            mState = ViewState.EXITED;
            //call presenter
            var presenter1 = Presenter;
            presenter1.OnViewExited();
            Deactivated();
        }


        protected void Close()
        {
            // The view does not close itself. It asks the view service to close the view by its
            // ID.
            mViewService.CloseView(mID);
        }

        /// <summary>
        /// Ghosts created here are owned by the view and are handed back to the resource service
        /// during Unload.
        /// </summary>
        protected ResGhost NewResGhost()
        {
            if (mGhosts.IsNull())
            {
                mGhosts = new List<ResGhost>();
            }
            var resGhost = new ResGhost();
            mGhosts.Add(resGhost);
            return resGhost;
        }


        protected virtual void DoInit(object[] args) { }
        protected virtual void DoReset(object[] args) { }

        protected abstract IEnumerator<Yieldable> DoLoad(object[] args);
        protected abstract void DoUnload();
        protected abstract void DoPause();
        protected abstract void DoContinue();
        protected abstract IEnumerator<Yieldable> DoEnter(object[] args);
        protected abstract IEnumerator<Yieldable> DoExit();


        protected virtual void DoActivate() { }
        protected virtual void DoDeactivate() { }

        /// <summary>
        /// Activation step: 0 is inactive, 1 is activating, 2 is active and 3 is deactivating. Each
        /// method acts only from its expected predecessor. For example, Enter moves 0 to 1 and then
        /// 2, and Exit moves 2 to 3 and then 0. A repeated call, such as Deactivate when the value
        /// is already 3, does nothing.
        /// </summary>
        int mActivateState;

        void Activate()
        {
            if (mActivateState != 0) { return; }
            var presenter = Presenter;
            presenter.OnViewActivate();
            this.DoActivate();
            mActivateState = 1;
        }

        void Activated()
        {
            if (mActivateState != 1) { return; }
            var presenter = Presenter;
            presenter.OnViewActivated();
            mActivateState = 2;
        }

        void Deactivate()
        {
            if (mActivateState != 2) { return; }
            var presenter = Presenter;
            presenter.OnViewDeactivate();
            this.DoDeactivate();
            mActivateState = 3;
        }

        void Deactivated()
        {
            if (mActivateState != 3) { return; }
            var presenter = Presenter;
            presenter.OnViewDeactivated();
            mActivateState = 0;
        }
    }
}
