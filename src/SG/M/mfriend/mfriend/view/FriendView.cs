/*
 * Runs the friend panel's lifecycle. Loading instantiates the panel prefab into the container,
 * binds its FriendPanel component to the injected FriendViewData, and registers click handlers.
 * Each handler is filtered by the clicked element's name and forwards to the presenter or to
 * ViewFacade, reading IDs or mark data from the data attached to that element. Enter and exit play
 * the container's appear and disappear. Pause and continue hide and show the loaded panel object.
 */
using System.Collections.Generic;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using Assets.Src.SG.M.MFriend.View.Mark;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MFriend.View
{
    class FriendView : BasicPanelView<FriendPresenter>
    {
        [Inject(false)]
        FriendViewData mViewData;

        /// <summary>
        /// Assigned in DoLoadPanel. DoPausePanel and DoContinuePanel use it, so they rely on the
        /// load having finished.
        /// </summary>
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

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            var mGhost = NewResGhost();
            // The yield waits for the prefab load to finish, so that AsPrefab below has an object
            // to return.
            yield return ResService.LoadPrefab("friend/prefab/friendpanel", "FriendPanel", mGhost, Container);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<FriendPanel>().BindData(mViewData);

            // Tab selection goes to the presenter, which also clears any search.
            UIEvent.onTabSelected.AddHandler((element, index) => Presenter.SelectTab(index));
            // Element names must match the names in the prefab. The data type read here must match
            // what the item attached; FriendItem sets FriendInfoViewData on both of its buttons.
            UIEvent.onClick.AddHandler((element, data) => Presenter.AddSearchPlayer(element.GetData<FriendInfoViewData>().ID))
                .Filter(catcher => catcher.ElementName == "AddFriendBtn");
            // Gift rows carry FriendGiftViewData rather than FriendInfoViewData.
            UIEvent.onClick.AddHandler((element, data) => Presenter.GainGift(element.GetData<FriendGiftViewData>().ID))
                .Filter(catcher => catcher.ElementName == "GainGiftBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.SendGift(element.GetData<FriendInfoViewData>().ID))
                .Filter(catcher => catcher.ElementName == "SendGiftBtn");
            UIEvent.onClick.AddHandler(() => Presenter.SendAllGift())
                .Filter(catcher => catcher.ElementName == "OneBtnSendGift");
            UIEvent.onClick.AddHandler(() => Presenter.GainAllGift())
                .Filter(catcher => catcher.ElementName == "OneBtnGainGift");
            UIEvent.onClick.AddHandler(() => Presenter.SearchPlayer())
                .Filter(catcher => catcher.ElementName == "SearchBtn");
            UIEvent.onClick.AddHandler(() => Presenter.ClearSearchInput())
                .Filter(catcher => catcher.ElementName == "ClearInputBtn");
            // A click on a friend row opens player info with the FRIEND type, and a click on a
            // gift row opens it with the RANK type.
            UIEvent.onClick.AddHandler((element, data) => ViewFacade.OpenCommonPlayerInfo(element.GetData<FriendInfoViewData>().ID, PlayerInfoOpenType.FRIEND))
                .Filter(catcher => catcher.ElementName == "FriendItem");
            UIEvent.onClick.AddHandler((element, data) => ViewFacade.OpenCommonPlayerInfo(element.GetData<FriendGiftViewData>().ID, PlayerInfoOpenType.RANK))
                .Filter(catcher => catcher.ElementName == "GiftItem");
            // The four filter buttons differ only in the MarkType they pass.
            UIEvent.onClick.AddHandler((element, data) => Presenter.FilterMarkInfo(MarkType.ALL))
                .Filter(catcher => catcher.ElementName == "AllFilterBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.FilterMarkInfo(MarkType.FRIEND))
                .Filter(catcher => catcher.ElementName == "FriendFilterBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.FilterMarkInfo(MarkType.ENEMY))
                .Filter(catcher => catcher.ElementName == "EnemyFilterBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.FilterMarkInfo(MarkType.MINE))
                .Filter(catcher => catcher.ElementName == "MineFilterBtn");
            // The mark buttons pass the whole row view data. The presenter uses its Position to
            // find the service's mark.
            UIEvent.onClick.AddHandler((element, data) => Presenter.ChangeMarkMine(element.GetData<MarkInfoViewData>()))
                .Filter(catcher => catcher.ElementName == "MineMarkBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.ChangeMarkFriend(element.GetData<MarkInfoViewData>()))
                .Filter(catcher => catcher.ElementName == "FriendMarkBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.ChangeMarkEnemy(element.GetData<MarkInfoViewData>()))
                .Filter(catcher => catcher.ElementName == "EnemyMarkBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.DeleteMark(element.GetData<MarkInfoViewData>()))
                .Filter(catcher => catcher.ElementName == "DeleteMarkBtn");
            UIEvent.onClick.AddHandler((element, data) => Presenter.GoToMarkPlace(element.GetData<MarkInfoViewData>()))
                .Filter(catcher => catcher.ElementName == "GoToMarkBtn");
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
