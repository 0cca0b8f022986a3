/*
 * Panel view for the draw-equipment reward screen. It loads the DrawEquipRewardPanel prefab, binds
 * it to the injected reward view data, and routes button clicks by element name either to Close or
 * to the presenter's single and nine-time draws. Pause and continue only toggle the loaded panel's
 * active state, so they depend on DoLoadPanel having run first. Enter and exit play the
 * container's appear and disappear.
 */
namespace Assets.Src.SG.M.MDrawEquip.View
{
using global::System.Collections.Generic;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MPackages;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;

internal class DrawEquipRewardView : BasicPanelView<DrawEquipRewardPresenter>
{
    [InjectAttribute(false)]
    private DrawEquipRewardViewData mViewData;

    private GameObject mPanel;

    protected override ObsVal<string> PanelTitle
    { get { return mViewData.Title; } }

    protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
    {
        var mGhost = NewResGhost();
        yield return ResService.LoadPrefab(string.Empty, "DrawEquipRewardPanel", mGhost, Container);
        mPanel = mGhost.AsPrefab();
        mPanel.GetComponent<DrawEquipRewardPanel>()
            .BindData(mViewData);
        // Each handler is added for all clicks, and its filter narrows it to the one element with
        // the matching name.
        UIEvent.onClick.AddHandler(() => { Close(); })
            .Filter(catcher => catcher.ElementName == "QuitBtn");
        UIEvent.onClick.AddHandler(() => { Presenter.DrawOne(); })
            .Filter(catcher => catcher.ElementName == "DrawOneBtn");
        UIEvent.onClick.AddHandler(() => { Presenter.DrawNine(); })
        .Filter(catcher => catcher.ElementName == "DrawNineBtn");
    }

    protected override void DoContinuePanel()
    {
        mPanel.SetActive(true);
    }

    protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
    {
        yield return Container.Appear();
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
