/*
 * Pop-up view for picking mail receivers. DoPopLoad loads the shared select-player panel prefab
 * into the container and binds it to the mail receiver view data. It then routes tab changes and
 * the SelectAll, SelectItem, SelectBtn and CloseBtn clicks to the presenter or to Close. Tapping
 * outside does not close the pop-up. Enter and exit animate the container, while pause and
 * continue hide and show the loaded panel.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.SelectPlayer;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMail.View.SelectReceiver
{
    class MailSelectReceiverView : System.BasicPopView<MailSelectReceiverPresenter>
    {
        [Inject(false)]
        MailSelectReceiverViewData mViewData;

        UnityEngine.GameObject mPanel;

        protected override bool ClickToClose => false;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/commonselectplayerpanel", "CommonSelectPlayerPanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            // Binding has to wait until the yield above finishes, because mPanel only exists once
            // the prefab is loaded.
            mPanel.GetComponent<CommonSelectPlayerPanel>().BindData(mViewData);

            UIEvent.onTabSelected.AddHandler((element, index) => Presenter.SelectTab(index));
            UIEvent.onClick.AddHandler(() => Presenter.ChangeSelectAll()).Filter(catcher => catcher.ElementName == "SelectAll");
            // The clicked item carries its SelectPlayerViewData as element data, and that item's
            // ID is what gets toggled.
            UIEvent.onClick.AddHandler((element, data) => Presenter.ChangeSelect(element.GetData<SelectPlayerViewData>().ID)).Filter(catcher => catcher.ElementName == "SelectItem");
            UIEvent.onClick.AddHandler(() => Presenter.ConfirmSelect()).Filter(catcher => catcher.ElementName == "SelectBtn");
            UIEvent.onClick.AddHandler(() => Close()).Filter(catcher => catcher.ElementName == "CloseBtn");
        }

        /// <summary>
        /// Depends on mPanel, which DoPopLoad sets.
        /// </summary>
        protected override void DoPopContinue() => mPanel.SetActive(true);

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoPopPause() => mPanel.SetActive(false);

        protected override void DoUnload()
        {
        }
    }
}
