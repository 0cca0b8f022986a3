/*
 * Drives the panel that lists chat-shielded players. On load it instantiates the chat shield
 * prefab under the container and hands the injected view data to the prefab's ChatShieldPanel. It
 * also registers a click handler that passes the clicked row's data to the presenter for removal.
 * Enter and exit play the container's appear and disappear transitions. Pause and continue only
 * toggle the loaded panel, so they depend on load having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.SG.M.MChat.View.Shield;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Worker;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MChat.View.Shield
{
    class ChatShieldView : BasicPanelView<ChatShieldPresenter>
    {
        [Inject(false)]
        ChatShieldViewData mViewData;

        GameObject mPanel;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return mViewData.Title;
            }
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab("chat/prefab/chatshieldpanel", "ChatShieldPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            
            // Binding happens once, at load; after that the panel reflects whatever is written
            // into mViewData's observable values.
            mPanel.GetComponent<ChatShieldPanel>().BindData(mViewData);
            
            //Bind Event
            UIEvent.onClick.AddHandler(
                (element, eventData) =>
                {
                    // The clicked element carries the row's ChatShieldPlayerViewData, which
                    // ChatShieldPlayerItem stores on its delete button, so the presenter receives
                    // the player shown in that row.
                    Presenter.RemoveShield(element.GetData<ChatShieldPlayerViewData>());
                })
                .Filter((catcher) =>
                {
                    // Only clicks on elements named DeleteBtn reach the handler; every other click
                    // is filtered out.
                    return catcher.ElementName == "DeleteBtn";
                });
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }
}
