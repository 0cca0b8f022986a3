/*
 * Handles the friend panel's user actions and keeps the shared FriendViewData in step with
 * FriendService. Single actions go straight to the service. The bulk gift actions first check that
 * there is something to act on. While the view is active, the presenter listens for friend-list
 * and gift-list change events and rebuilds those lists as background jobs. The handlers are added
 * in OnViewActivate and removed in OnViewDeactivate, so the two must stay paired. The mark list is
 * not event-driven: it is rebuilt after every mark toggle, deletion and filter change, and on
 * activation, using the current filter type.
 */
using System.Collections.Generic;
using FF.Common;
using FF.Event;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MFriend.Domain;
using Assets.Src.SG.M.MFriend.View.Mark;
using Assets.Src.SG.M.MWorld;

namespace Assets.Src.SG.M.MFriend.View
{
    class FriendPresenter : Assets.Src.Core.Framework.Presenter
    {
        [Inject(false)]
        FriendViewData mViewData;
        [Inject(false)]
        FriendService mFriendService;
        [Inject(false)]
        FriendEventGroup mFriendEG;
        [Inject(false)]
        WorldService mWorldService;

        public override void OnViewLoaded(object[] args)
        {
            // The first load argument must be a boxed int tab index, or the cast throws.
            SelectTab((int)args[0]);
        }

        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            // A tab switch drops both the typed search text and the service's search result.
            ClearSearch();
        }

        public void GainGift(long playerID)
        {
            mFriendService.GainGift(playerID);
        }

        public void GainAllGift()
        {
            // Gain-all is requested only when at least one gift has CanGain set.
            if (mFriendService.GiftStream
                .MatchAny(i => i.CanGain))
            {
                mFriendService.GainAllGift();
            }
        }

        public void SendGift(long playerID)
        {
            mFriendService.SendGift(playerID);
        }

        public void SendAllGift()
        {
            // Send-all is skipped when the friend list is empty.
            if (mFriendService.FriendStream.Count() > 0)
            {
                mFriendService.SendAllGift();
            }
        }

        private void ClearSearch()
        {
            mViewData.SearchInput.Value = string.Empty;
            mFriendService.ClearSearchFriend();
        }

        public void ClearSearchInput()
        {
            mViewData.SearchInput.Value = string.Empty;
        }

        public void SearchPlayer()
        {
            if (mViewData.SearchInput.Value.IsNotBlank())
            {
                // Passes the observable itself, not its current string.
                mFriendService.SearchPlayer(mViewData.SearchInput);
            }
            else 
            {
                // Blank or empty input gets a localized prompt, and no search is made.
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("CHAT_VIEW_BLANK_NAME_PROMPT"));
            }
        }

        public void AddSearchPlayer(long playerID)
        {
            // The search is cleared before the request, so the friend list no longer needs to show
            // the single search result.
            ClearSearch();
            mFriendService.AddFriend(playerID);
        }

        public void ChangeMarkMine(MarkInfoViewData vd)
        {
            // Reads the mark's current flag and sets its negation, which toggles it. The list is
            // then rebuilt because the row view data holds copies of the flags.
            mFriendService.GetMarkInfoByPos(vd.Position.Value).SelectMine(!mFriendService.GetMarkInfoByPos(vd.Position.Value).IsSelectMine);
            UpdateMarkInfoList();
        }

        public void ChangeMarkFriend(MarkInfoViewData vd)
        {
            mFriendService.GetMarkInfoByPos(vd.Position.Value).SelectFriend(!mFriendService.GetMarkInfoByPos(vd.Position.Value).IsSelectFriend);
            UpdateMarkInfoList();
        }

        public void ChangeMarkEnemy(MarkInfoViewData vd)
        {
            mFriendService.GetMarkInfoByPos(vd.Position.Value).SelectEnemy(!mFriendService.GetMarkInfoByPos(vd.Position.Value).IsSelectEnemy);
            UpdateMarkInfoList();
        }

        public void GoToMarkPlace(MarkInfoViewData vd)
        {
            // The panel is closed before the world switches to the overseas state and focuses on
            // the mark's position.
            CloseView();
            mWorldService.ChangeaWorldState(WorldState.OVERSEAS);
            mWorldService.Focus(vd.Position.Value, true);
        }

        public void DeleteMark(MarkInfoViewData vd)
        {
            // Deletion and the list refresh run only in the confirm callback, so cancelling the
            // box changes nothing.
            ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("FRIEND_VIEW_MARK_DELETE_PROMPT").Formatx(vd.Name),
                () => {
                    mFriendService.DeleteMark(vd.Position.Value);
                    UpdateMarkInfoList();
                });
        }

        public void FilterMarkInfo(MarkType type)
        {
            // For ALL, ENEMY, FRIEND or MINE exactly one of the four flags becomes true. Any other
            // type leaves all four false.
            mViewData.MarkVD.SelectFilterType.Value = type;
            mViewData.MarkVD.IsSelectAllFilterType.Value = type == MarkType.ALL;
            mViewData.MarkVD.IsSelectEnemyFilterType.Value = type == MarkType.ENEMY;
            mViewData.MarkVD.IsSelectFriendFilterType.Value = type == MarkType.FRIEND;
            mViewData.MarkVD.IsSelectMineFilterType.Value = type == MarkType.MINE;
            UpdateMarkInfoList();
        }

        public override void OnViewActivate()
        {
            base.OnViewActivate();
            mFriendEG.OnFriendGiftListChanged.AddHandler(OnFriendGiftListChanged);
            mFriendEG.OnFriendListChanged.AddHandler(OnFriendListChanged);
            mFriendService.RequestInfo();
            UpdateMarkInfoList();
        }

        private void UpdateMarkInfoList()
        {
            // Starts the refresh as a job and returns before it finishes.
            CommonExtensions.RunAsJob(DoUpdateMarkInfoList());
        }

        private IEnumerator<FF.Worker.Yieldable> DoUpdateMarkInfoList()
        {
            // Fills the mark rows from the service's list for the current filter, copying each
            // MarkInfo into its row view data.
            yield return mViewData.MarkVD.MarkInfoList.RefreshDataListAsync(
                mFriendService.GetMarkInfoList(mViewData.MarkVD.SelectFilterType),
                (vd, markInfo) => { vd.Update(markInfo); });
        }

        private void OnFriendListChanged()
        {
            CommonExtensions.RunAsJob(DoUpdateFriendList());
        }

        private IEnumerator<FF.Worker.Yieldable> DoUpdateFriendList()
        {
            // Fills the localized count template with the current friend count and the service's
            // maximum.
            mViewData.FriendNumText.Value = CommonExtensions.GetLan("FRIEND_VIEW_FRIEND_NUM_TEXT").Formatx(mFriendService.FriendStream.Count(), mFriendService.MaxFriendNum);
            // While a search result exists, the list shows only that one player. Otherwise it
            // shows the full friend stream.
            if (mFriendService.SearchFriend.IsNotNull())
            {
                yield return mViewData.FriendList.RefreshDataListAsync(
                    new List<Friend> { mFriendService.SearchFriend }, UpdateFriend);
            }
            else
            {
                yield return mViewData.FriendList.RefreshDataListAsync(
                    mFriendService.FriendStream.ToList(), UpdateFriend);
            }
            
        }

        private void UpdateFriend(FriendInfoViewData vd, Friend friend)
        {
            vd.Update(friend);
        }


        private void OnFriendGiftListChanged()
        {
            CommonExtensions.RunAsJob(DoUpdateGiftList());
        }

        private IEnumerator<FF.Worker.Yieldable> DoUpdateGiftList()
        {
            // Fills the localized template with the gained-gift count and the service's maximum.
            mViewData.GiftNumText.Value = CommonExtensions.GetLan("FRIEND_VIEW_GIFT_NUM_TEXT").Formatx(mFriendService.GainedGiftNum, mFriendService.MaxGainGiftNum);
            yield return mViewData.GiftList.RefreshDataListAsync(
                mFriendService.GiftStream.ToList(), UpdateFriendGift);
        }

        private void UpdateFriendGift(FriendGiftViewData vd, FriendGift friendGift)
        {
            vd.Update(friendGift);
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            // Removes the same handlers that OnViewActivate added, so that repeated activations do
            // not register them twice.
            mFriendEG.OnFriendGiftListChanged.RemoveHandler(OnFriendGiftListChanged);
            mFriendEG.OnFriendListChanged.RemoveHandler(OnFriendListChanged);
        }
    }
}
