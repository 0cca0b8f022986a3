/*
 * Popup view for the assistant: loads the assistant panel prefab into its container, binds it to
 * the injected view data, and routes UI events to AssistantPresenter. Tab selections go to
 * SelectTab, clicks on elements named LinkText go to SelectMenu, and clicks on CloseBtn close the
 * popup. Pause and continue hide and show the loaded panel object, and enter and exit play the
 * container's appear and disappear.
 */
using System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MHelp.Domain.Assistant;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.MText;
using FF.Worker;
using Assets.Src.SG.M.MHelp.View.Assistant;

namespace Assets.Src.SG.M.MHelp.View.Assistant
{
    class AssistantView : BasicPopView<AssistantPresenter>
    {
        [Inject]
        AssistantViewData vd;
        GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab(
                "help/prefab/assistantpanel",
                "AssistantPanel",
                mGhost, Container);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<AssistantPanel>().BindData(vd);

            UIEvent.onTabSelected.AddHandler((UIVisualElement element, int index) => Presenter.SelectTab(index));

            // The link's Key is cast to string and parsed with Convert.ToInt32, so only numeric
            // keys reach SelectMenu as item IDs.
            UIEvent.onClick.AddHandler((UIVisualElement element)=>Presenter.SelectMenu(Convert.ToInt32((string)element.GetData<LinkTextViewData>().Key))).Filter(element => element.ElementName == "LinkText");

            UIEvent.onClick.AddHandler((UIVisualElement element) => this.Close()).Filter(element => element.ElementName == "CloseBtn");
        }


        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }


        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
