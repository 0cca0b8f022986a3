/*
 * Shows the legion settings popup. DoPopLoad loads the panel prefab into the container and has the
 * presenter fill the shared LegionSettingViewData before the panel binds to it, so the panel opens
 * with the legion's current values. It then registers click handlers filtered by element name:
 * SaveBtn applies the settings and closes, and CloseBtn only closes. DoPopPause and DoPopContinue
 * hide and show the loaded panel object, so they depend on DoPopLoad having assigned it.
 */
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using FF.IOC.Injection;
namespace Assets.Src.SG.M.MLegion.View
{
    class LegionSettingView : BasicPopView<LegionSettingPresenter>
    {
        [Inject(false)]
        LegionSettingViewData mLSVD;

        GameObject legionSettingPanel;
        protected override bool ClickToClose
        {
            get
            {
                return false;
            }
        }

        public LegionSettingView()
        {

        }
        protected override void DoPopContinue()
        {
            legionSettingPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            legionSettingPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("legion/prefab/legionsettingpanel", "LegionSettingPanel", ghost, Container, true);
            legionSettingPanel = ghost.AsPrefab();
            // Filling the data before BindData means the panel reads the legion's values rather
            // than the form defaults.
            Presenter.UpdateInfo();

            LegionSettingPanel panel = legionSettingPanel.GetComponent<LegionSettingPanel>();
            panel.BindData(mLSVD);

            // 确定修改军团设置
            UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, PointerEventData eventData)
            {
                Presenter.ChangeSetting();
                // ChangeSetting only sends the request, so the popup closes without waiting for
                // the server's answer.
                Close();
            }).Filter(delegate(UIVisualElement catcher)
            {
                return catcher.ElementName == "SaveBtn";
            });

            // 取消设置
            UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, PointerEventData eventData)
            {
                Close();
            }).Filter(delegate(UIVisualElement catcher)
            {
                return catcher.ElementName == "CloseBtn";
            });
        }

        protected override void DoUnload()
        {
        }
    }
}
