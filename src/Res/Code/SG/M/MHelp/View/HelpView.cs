/*
 * Panel view for help: loads the help panel prefab into the container, binds it to HelpViewData,
 * and forwards clicks on elements named Title to HelpPresenter.Select. The panel title comes from
 * the view data's observable Title. Pause and continue hide and show the loaded panel, and enter
 * and exit play the container's appear and disappear.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MHelp.Domain;
using FF.Event.Observable;
using FF.IOC.Injection;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using Assets.Src.SG.M.MCommon;
using FF.Common.Stream;
using FF.Worker;
using Assets.Src.SG.M.MHelp.View;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MHelp.View
{
    /// <summary>
    /// 帮助界面的面板
    /// </summary>
    class HelpView : BasicPanelView<HelpPresenter>
    {
        [Inject]
        HelpViewData mViewData;
        GameObject mPanel;

        protected override ObsVal<string> PanelTitle{
            get{
                return mViewData.Title;
            }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab(
                "help/prefab/helppanel",
                "HelpPanel",
                mGhost, Container);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<HelpPanel>().BindData(mViewData);

            // HelpInfoItem attaches each entry's view data to its title element, which GetData
            // reads back here; the ItemID observable is cast to int for Select.
            UIEvent.onClick.AddHandler((UIVisualElement element, PointerEventData eventData) => Presenter.Select((int)element.GetData<HelpInfoViewData>().ItemID)).Filter(element=>element.ElementName == "Title");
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

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
