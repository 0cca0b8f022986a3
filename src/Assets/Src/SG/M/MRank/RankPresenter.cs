/*
 * Drives the ranking screen: it chooses the rank type, asks the rank service for pages and redraws
 * the list when the service reports new data. The type arrives as the first view argument, and
 * activation subscribes to the rank-change event before selecting that type, which clears the
 * cached rank and requests data. The service answers by raising OnRankChange, whose handler
 * rebuilds the rows as a job, and deactivation removes the handler again.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
namespace Assets.Src.SG.M.MRank.View
{
    class RankPresenter : Presenter
    {
        [Inject]
        RankViewData mViewData;
        [Inject]
        RankService mRankService;
        [Inject]
        RankEventGroup mEventGroup;
        
        /// <summary>
        /// The type must be stored before the tab refresh, because UpdateTab compares each tab
        /// against it to mark the selected one. The cached rank is cleared and the next-page button
        /// hidden before GetRankInfo, so the view restarts from an empty list.
        /// </summary>
        public void SelectType(SGRankType type)
        {
            mViewData.RankType.Value = type;
            mViewData.TabList.RefreshDataList(mRankService.GetRankTypeList(), UpdateTab);
            mRankService.ClearRank(type);
            mViewData.ShowNextRankBtn.Value = false;
            mViewData.ResetRank.Trigger(true);
            GetRankInfo();
        }

        private void UpdateRank()
        {
            DoUpdateRankList().RunAsJob();
        }

        /// <summary>
        /// Runs as a job so the row refresh can be awaited; the next-page button is shown only
        /// after every row has been updated.
        /// </summary>
        private IEnumerator<Yieldable> DoUpdateRankList()
        {
            var rank = mRankService.GetRank(mViewData.RankType);
            mViewData.RankTitle.Value = rank.Model.Title;
            mViewData.RankTypeTip.Value = rank.Model.RankTypeTip;
            UpdateMyRank();
            mViewData.ShowNextRankText.Value = Local.Ins["RANK_VIEW_SHOW_NEXT_BTN"].Formatx(rank.Model.PageSize);
            yield return mViewData.RankItemList.RefreshDataListAsync(rank.Stream.ToList(), (rankVD, rankData) => {
                rankVD.Update(rank, rankData);
            });
            mViewData.ShowNextRankBtn.Value = rank.HasNextPage;
        }

        /// <summary>
        /// Defaults to the not-in-rank text with empty level and field text, which are replaced
        /// only when the player has an entry in this rank.
        /// </summary>
        private void UpdateMyRank()
        {
            var model = mRankService.GetRank(mViewData.RankType);
            string myrank = Local.Ins["RANK_VIEW_NOT_IN_RANK"];
            string level = string.Empty;
            string rankType = string.Empty;
            if (model.IsInRank())
            {
                myrank = model.MyRank().Rank.ToString();
                level = Local.Ins["RANK_VIEW_MY_LEVEL_DESC"].Formatx(model.MyRank().PlayerLevel);
                rankType = model.Model.RankTypeTip+":"+model.MyRank().GetShowField();
            }
            mViewData.MyRankText.Value = Local.Ins["RANK_VIEW_MY_RANK_DESC"].Formatx(myrank);
            mViewData.LevelText.Value = level;
            mViewData.RankTypeText.Value = rankType;
        }
        
        private void UpdateTab(RankTabViewData vd, SGRankType type)
        {
            vd.RankType.Value = type;
            vd.Name.Value = mRankService.GetRankModel(type).Name;
            vd.Selected.Value = type == mViewData.RankType;
            vd.UnSelected.Value = !vd.Selected;
        }

        /// <summary>
        /// Requests a page only while the rank has more pages or holds no entries yet, so calls
        /// made after the last page has loaded do nothing.
        /// </summary>
        public void GetRankInfo()
        {
            var rank = mRankService.GetRank(mViewData.RankType);
            if (rank.HasNextPage || rank.Stream.Count()==0)
            {
                mRankService.GetRankInfo(mViewData.RankType);
            }
        }

        /// <summary>
        /// NPC entries have no player profile, so they get a prompt instead.
        /// </summary>
        public void OpenPlayerInfo(RankItemViewData vd)
        {
            if (vd.MemberType.Value == ColiseumMemberType.PLAYER)
            {
                ViewFacade.OpenCommonPlayerInfo(vd.PlayerID, PlayerInfoOpenType.RANK);
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("RANK_VIEW_SHOW_NPC_PROMPT"));
            }
        }

        public override void OnViewEntered(object[] args)
        {
            base.OnViewEntered(args);
            mViewData.RankType.Value = (SGRankType)args[0];
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            // The handler is added before SelectType so that the reply to the request SelectType
            // starts reaches this presenter.
            mEventGroup.OnRankChange.AddHandler(OnRankChange);
            SelectType(mViewData.RankType);
        }

        /// <summary>
        /// The type argument is ignored; the list is redrawn for whatever type the view currently
        /// shows.
        /// </summary>
        private void OnRankChange(RankService service, SGRankType type)
        {
            UpdateRank();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            mEventGroup.OnRankChange.RemoveHandler(OnRankChange);
        }
    }
}
