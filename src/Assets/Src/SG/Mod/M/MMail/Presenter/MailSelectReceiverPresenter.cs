/*
 * Fills the mail receiver picker's player list from a different source depending on which tab is
 * selected. The base select-player presenter handles generic selection and reads this subclass's
 * view data through ViewData. UpdateVD runs the base update first and then refreshes the list.
 * While the view is active, OnFriendListChanged reruns UpdateVD. The handler is attached before
 * RequestInfo, so any friend-list change raised in response to that request is also handled.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MFriend;
using FF.IOC.Injection;
using System;

namespace Assets.Src.SG.M.MMail.View.SelectReceiver
{
    class MailSelectReceiverPresenter : M.MCommon.SelectPlayer.BasicSelectPlayerPresenter
    {
        [Inject(false)]
        MailSelectReceiverViewData mViewData;
        [Inject(false)]
        FriendService mFriendService;
        [Inject(false)]
        MailService mMailService;
        [Inject(false)]
        MailEventGroup mMailEG;
        [Inject(false)]
        FriendEventGroup mFriendEG;

        /// <summary>
        /// Hands the injected mail-specific view data to the base class, which works only through
        /// this property.
        /// </summary>
        protected override M.MCommon.SelectPlayer.CommonSelectPlayerViewData ViewData => mViewData;

        protected override void UpdateVD()
        {
            // Tab 0 and any other unmatched index get only the base update, and the list is not
            // refreshed here.
            base.UpdateVD();

            if (mViewData.Tabbar.SelectedIndex == 1)    //最近联系人
            {
                mViewData.PlayerList.RefreshDataList(mMailService.GetMailBox(Server.Enum.MailBoxType.PLAYER).RecentlyList, UpdateReceiver);
            }
            else if (mViewData.Tabbar.SelectedIndex == 2)   //收藏
            {
                // Favourites may hold non-player marks, so only marks with IsPlayer are kept.
                // Items are mark info rather than BasicPlayer, so they bind through
                // UpdateMarkPlayer.
                mViewData.PlayerList.RefreshDataList(mFriendService.GetMarkInfoList(MarkType.ALL).Stream().Filter(mark => mark.IsPlayer).ToList(),
                    (selectVD, markInfo) => selectVD.UpdateMarkPlayer(markInfo));
            }
            else if (mViewData.Tabbar.SelectedIndex == 3)   //好友
            {
                mViewData.PlayerList.RefreshDataList(mFriendService.FriendStream.ToList(), UpdateReceiver);
            }
        }

        /// <summary>
        /// Adapter that lets the recent-contacts and friends lists share one item binder.
        /// </summary>
        void UpdateReceiver(M.MCommon.SelectPlayer.SelectPlayerViewData vd, M.MCommon.PlayerInfo.Domain.BasicPlayer player) => vd.Update(player);

        public override void OnViewActivate()
        {
            base.OnViewActivate();
            mFriendEG.OnFriendListChanged.AddHandler(OnFriendListChanged);
            mFriendService.RequestInfo();
        }

        void OnFriendListChanged() => UpdateVD();

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            // Removing the handler added in OnViewActivate keeps a hidden view from refreshing on
            // friend changes.
            mFriendEG.OnFriendListChanged.RemoveHandler(OnFriendListChanged);
        }
    }
}
