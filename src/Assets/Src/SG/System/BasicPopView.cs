/*
 * Base for popup views that sit on a black curtain panel. The sealed load step loads the curtain
 * prefab into the view's container, makes a click on the curtain close the popup, then runs the
 * subclass's DoPopLoad. Pause and continue hide or show the curtain before calling the subclass
 * hooks, so subclasses implement the DoPop methods instead of the base ones.
 */
using System.Collections;
using System.Collections.Generic;

using FF;
using FF.Event;
using FF.Worker;
using FF.Worker.Yield;
using FF.Pool;
using FF.IOC;
using FF.IOC.Injection;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Src.SG.System
{
    using Assets.Src.Core.Framework;

    internal abstract class BasicPopView<TPresenter> : BasicView<TPresenter>
        where TPresenter : Presenter
    {
        /// <summary>
        /// Null until DoLoad has loaded the curtain, so DoPause and DoContinue must not run before
        /// loading finishes.
        /// </summary>
        private BlackCurtainPanel mBCPanel;
    
        protected BasicPopView()
        {
        }

        protected abstract void DoPopPause();

        protected abstract void DoPopContinue();

        protected sealed override IEnumerator<Yieldable> DoLoad(object[] args)
        {
            var resGhost = NewResGhost();
            yield return ResService.LoadPrefab(
                "common/prefab/blackcurtainpanel",
                "BlackCurtainPanel",
                resGhost,
                Container,
                true);
            mBCPanel = resGhost.AsPrefab().GetComponent<BlackCurtainPanel>();

            ((EventFilter<Visual.UIVisualElement>)UIEvent.onClick
                .AddHandler(() =>
                {
                    // The filter below limits this handler to clicks on the element named
                    // BlackCurtainPanel, so clicks inside the popup content never close it.
                    if (ClickToClose)
                        Close();
                }, 0, false))
                .Filter(catcher => catcher.ElementName == "BlackCurtainPanel");

            yield return DoPopLoad(args).RunAsJob();
        }

        /// <summary>
        /// Subclasses return false to keep the popup open when the curtain is clicked.
        /// </summary>
        protected virtual bool ClickToClose { get { return true; } }

        protected sealed override void DoPause()
        {
            mBCPanel.SetActive(false);
            DoPopPause();
        }

        protected sealed override void DoContinue()
        {
            mBCPanel.SetActive(true);
            DoPopContinue();
        }

        protected abstract IEnumerator<Yieldable> DoPopLoad(object[] args);
    }
}
