/*
 * Base for views shown inside a shared curtain panel. Sealed lifecycle overrides load the common
 * panel prefab, bind its title and close button, then hand off to abstract ...Panel hooks that
 * subclasses fill in. Load, unload, pause and continue do their shared work before the hook; enter
 * runs its hook first and then fires OnOpen. Later stages use fields set up in DoLoad.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Visual;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.System
{
        abstract class BasicPanelView<TPresenter> : BasicView<TPresenter> where TPresenter : Presenter
        {
            /// <summary>
            /// Supplied by subclasses; DoLoad binds the curtain title to it, so a subclass must
            /// have it ready when DoLoad runs.
            /// </summary>
            protected abstract ObsVal<string> PanelTitle { get; }
    
            private CurtainViewData mCViewData;
    
            private VisualContainer mCContainer;
    
            /// <summary>
            /// Used only in DoLoad, to inject members into the new CurtainViewData before that data
            /// is bound to the panel.
            /// </summary>
            [Inject(false)]
            private Injector mInjector;
    
            private GameObject mPanelGO;
    

            #region 生命周期

            protected sealed override IEnumerator<Yieldable> DoLoad(object[] args)
            {
                mCViewData = new CurtainViewData();
                mInjector.InjectMember(mCViewData);

                mCContainer = VisualService.ApplyContainer(Type, this);

                //加载自己的prefab
                var ghost = NewResGhost();
                yield return ResService.LoadPrefab("common/prefab/curtainpanel", "curtainpanel", ghost, mCContainer, true);
                mPanelGO = ghost.AsPrefab();

                mCViewData.Title.BindValue(PanelTitle);


                //初始化 默认显示动画
                mCViewData.ShowCurtain.Value = ShowAnime;

                //初始化 获得组件
                var panel = mPanelGO.GetComponent<CurtainPanel>();

                //初始化 绑定数据
                panel.BindData(this.mCViewData);

                ((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() =>
                {
                    // Clicks on TitleButton close the view only once it has fully entered, so a
                    // click during load or exit does nothing.
                    if (State == ViewState.ENTRYED)
                    {
                        Close();
                    }
                })).Filter((source) => source.ElementName == "TitleButton");

                ((EventFilter<UIVisualElement, string>)UIEvent.onCustom.AddHandler(() =>
                {
                })).Filter((e, s) => s == "EVENT_ON_OPENED");

                //显示容器
                if (ShowAnime)
                {
                    yield return mCContainer.Appear(AppearType.SHIFT_IN_FROM_BOTTOM);
                }
                else
                {
                    yield return mCContainer.Appear(AppearType.NONE);
                }

                // Subclass loading starts only after the container has appeared, and DoLoad waits
                // for it to finish.
                yield return DoLoadPanel(args).RunAsJob();
            }

            protected sealed override IEnumerator<Yieldable> DoEnter(object[] args)
            {
                yield return DoEnterPanel(args).RunAsJob();
                // OnOpen fires after the subclass enter hook completes and passes whether the
                // animation is on.
                mCViewData.OnOpen.Trigger(ShowAnime);
            }

            protected sealed override IEnumerator<Yieldable> DoExit()
            {
                // Disappear is not yielded on, so DoExitPanel starts right after it is called.
                mCContainer.Disappear();
                yield return DoExitPanel().RunAsJob();
            }

            protected sealed override void DoUnload()
            {
                mCViewData.Dispose();
                // Once this field is cleared, any stage that touches mCViewData after unload needs
                // a fresh DoLoad first.
                mCViewData = null;
                mCContainer.Dispose();
                DoUnloadPanel();
            }

            protected sealed override void DoPause()
            {
                mPanelGO.SetActive(false);
                DoPausePanel();
            }

            protected sealed override void DoContinue()
            {
                mPanelGO.SetActive(true);
                DoContinuePanel();
            }

            #endregion

    

            protected abstract IEnumerator<Yieldable> DoLoadPanel(object[] args);

            protected abstract IEnumerator<Yieldable> DoEnterPanel(object[] args);

            protected abstract IEnumerator<Yieldable> DoExitPanel();

            protected abstract void DoUnloadPanel();

            protected abstract void DoPausePanel();

            protected abstract void DoContinuePanel();

            #region 属性


            /// <summary>
            /// Defaults to true. Overriding it to false makes the container appear with no motion
            /// and sets both ShowCurtain and OnOpen's argument to false.
            /// </summary>
            protected virtual bool ShowAnime { get { return true; } }

            #endregion
        }
}
