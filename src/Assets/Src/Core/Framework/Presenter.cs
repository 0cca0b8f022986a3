using FF.IOC.Injection;

using Assets.Src.SG.System;

namespace Assets.Src.Core.Framework {
    /// <summary>
    /// 视图展现者
    /// </summary>
    internal abstract class Presenter : System.IDisposable
    {
        [Inject(false), Named("VIEW_CODE")]
        private string mViewCode;
        [Inject(false), Named("VIEW_ID")]
        private int mViewID;
        [Inject(false)]
        private ViewService mViewService;
        [Inject(true)]
        private SGViewFacade mViewFacade;

        protected Presenter() { }

        protected string ViewCode {
            get { return mViewCode; }
        }

        protected int ViewID {
            get { return mViewID; }
        }

        protected ViewService ViewService
        {
            get { return mViewService; }
        }

        protected SGViewFacade ViewFacade {
            get { return mViewFacade; }
        }

        /// <summary>
        /// 视图初始化时调用
        /// </summary>
        public virtual void OnViewInit(object[] args) { }
        /// <summary>
        /// 视图重置后调用
        /// </summary>
        public virtual void OnViewReset(object[] args) { }
        /// <summary>
        /// 视图被加载前调用
        /// </summary>
        /// <param name="args"></param>
        public virtual void OnViewLoad(object[] args) { }
        /// <summary>
        /// 视图被加载后调用
        /// </summary>
        public virtual void OnViewLoaded(object[] args) { }
        /// <summary>
        /// 视图被卸载前调用
        /// </summary>
        public virtual void OnViewUnload() { }
        /// <summary>
        /// 视图被卸载后调用
        /// </summary>
        public virtual void OnViewUnloaded() { }
        /// <summary>
        /// 视图被进入时调用
        /// </summary>
        public virtual void OnViewEnter(object[] args) { }
        /// <summary>
        /// 视图被进入之后调用
        /// </summary>
        public virtual void OnViewEntered(object[] args) { }
        /// <summary>
        /// 视图被移除前调用
        /// </summary>
        public virtual void OnViewExit() { }
        /// <summary>
        /// 视图被移除后调用
        /// </summary>
        public virtual void OnViewExited() { }
        /// <summary>
        /// 当视图被打断前调用
        /// </summary>
        public virtual void OnViewPause() { }
        /// <summary>
        /// 当视图被打断后调用
        /// </summary>
        public virtual void OnViewPaused() { }
        /// <summary>
        /// 当视图被打断结束回复状态前调用
        /// </summary>
        public virtual void OnViewContinue() { }
        /// <summary>
        /// 当视图被打断结束回复状态后调用
        /// </summary>
        public virtual void OnViewContinued() { }
        /// <summary>
        /// 当视图被激活前调用
        /// </summary>
        public virtual void OnViewActivate() { }
        /// <summary>
        /// 当视图被激活后调用
        /// </summary>
        public virtual void OnViewActivated() { }
        /// <summary>
        /// 当视图失活前调用
        /// </summary>
        public virtual void OnViewDeactivate() { }
        /// <summary>
        /// 当视图失活后调用
        /// </summary>
        public virtual void OnViewDeactivated() { }

        // 当窗口实例移除回对象池时调用
        public virtual void Dispose()
        {
            
        }

        protected void CloseView()
        {
            mViewService.CloseView(mViewID);
        }
    }
}
