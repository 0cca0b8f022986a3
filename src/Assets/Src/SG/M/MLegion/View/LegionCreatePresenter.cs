/*
 * Drives the legion create panel: it fills the two cost lists, the ranked legion list and search
 * results into LegionCreateViewData, validates and submits a new legion, and opens the detail
 * pop-up for a chosen entry. Activation subscribes to rank changes, clears the cached ranking and
 * requests it, so RankChangedHandler rebuilds the list when data arrives. Searching runs as a job
 * that replaces the list with the single returned legion.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MLegion.Domain;
using FF.IOC.Injection;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.Server.DTO;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.System.Domain;
using Assets.Src.Core.Framework.Domain;
using FF.Worker;
using Assets.Src.SG.M.MCommon;


namespace Assets.Src.SG.M.MLegion.View
{
    class LegionCreatePresenter : Presenter
    {
        [Inject]
        private LegionCreateViewData mLCVD;
        [Inject]
        private LegionService mLS;
        [Inject]
        private ItemService mIS;
        [Inject]
        private LegionEventGroup leg;
        [Inject]
        private LegionRemoteService lrs;
        [Inject]
        private RankService rs;
        [Inject]
        private RankEventGroup reg;
        [Inject]
        private FloatService mFS;


        public LegionCreatePresenter() { }

        /// <summary>
        /// The tab bar's selected index and the visible content both take the same index, so they
        /// stay in step.
        /// </summary>
        public void SelectTab(int index)
        {
            mLCVD.Tabbar.SelectedIndex.Value = index;

            mLCVD.ContentVisible.Select(index);

        }

        public void UpdateInfo()
        {
            // Expects at least one LEGION_MEMBER item model, since only items[0] is passed to both
            // cost checks.
            IList<LegionMemberModel> items = mIS.GetItemModels<LegionMemberModel>(SGItemType.LEGION_MEMBER);
            var result = mIS.TryToDoAction(LocalAction.LEGION_CREATE_NORMAL, items[0]);
            // Each demand becomes one icon row: the expected value shows green when satisfied and
            // red otherwise, and the icon name comes from the item ID, so ItemID 1001 gives
            // small_1001.
            mLCVD.NormalCostList.RefreshDataList(result.DemandResults, (IconDescViewData item, DemandResult data) =>
            {
                if (data.Satisfied)
                {
                    item.Desc.Value = data.ExpectValue.Format_resource().FormatGreen();
                }
                else
                {
                    item.Desc.Value = data.ExpectValue.Format_resource().FormatRed();
                }
                item.IconName.Value = "small_" + data.Model.ItemID.ToString();
            });
            var point = mIS.TryToDoAction(LocalAction.LEGION_CREATE_SYCEE, items[0]);
            // Gold-cost rows print the raw value with ToString instead of Format_resource, colored
            // through FormatColor.
            mLCVD.GoldCostList.RefreshDataList(point.DemandResults, (IconDescViewData item, DemandResult data) =>
            {
                if (data.Satisfied)
                {
                    item.Desc.Value = data.ExpectValue.ToString().FormatColor(Color.green);
                }
                else
                {
                    item.Desc.Value = data.ExpectValue.ToString().FormatColor(Color.red);
                }
                item.IconName.Value = "small_" + data.Model.ItemID.ToString();
            });
 
        }

        public void Search()
        {
            // The search text is read once here and handed to the job, so later edits don't change
            // a running search.
            JobCenter.Ins.RunJob(DoSearchLegion((string)mLCVD.SearchInfo));
        }

        public void CheckLegion(RankItem item)
        {
            this.ViewFacade.OpenLegionCheck(item);
        }

        //创建军团
        public void CreateLegion()
        {


            // Checks run in order and stop at the first failure: a blank name floats one prompt
            // and a name containing a shield word floats another. In either case nothing is sent.
            if (mLCVD.NameInput.Value.IsBlank())
            {
                mFS.Float("CREATE_ROLE_VIEW_EMPTY_NAME_PROMPT".GetLan());
                return;
            }

            if (ShieldWordUtil.ContainShieldWord(mLCVD.NameInput.Value))
            {
                mFS.Float("COMMON_CONTAIN_SHIELD_WORD_PROMPT".GetLan());
                return;
            }

            // The notice is never rejected; its shield words are replaced instead. AutoJoin
            // chooses automatic acceptance over review and NormalCost chooses the normal cost over
            // SYCEE; NotAutoJoin and GoldCost are not read.
            mLS.CreateLegion(mLCVD.NameInput.Value,  ShieldWordUtil.ReplaceShieldWord(mLCVD.NoticeInput.Value), (bool)mLCVD.AutoJoin ? LegionAcceptType.ACCEPT_AUTO : LegionAcceptType.ACCEPT_REVIEW, (bool)mLCVD.NormalCost ? LegionCreateType.NOMAL : LegionCreateType.SYCEE);
        }

        public void GetRank()
        {
            rs.GetRankInfo(SGRankType.LEGION_RANK);
        }

        public override void OnViewActivated()
        {
            // Closes the view once onLegionCreated fires.
            leg.onLegionCreated.AddHandler(() =>
            {
                CloseView();
            }, 0, true);
            reg.OnRankChange.AddHandler(RankChangedHandler);
            // The ranking is cleared before this activation's first request.
            mLS.LegionRank.Clear();
            GetRank();
        }

        public override void OnViewDeactivate()
        {
            // Unsubscribing keeps rank changes from rebuilding the list while the view is
            // inactive.
            reg.OnRankChange.RemoveHandler(RankChangedHandler);
        }

        private void RankChangedHandler()
        {
            // The player's own legion goes first when MyRank returns one, followed by the ranked
            // stream. With ten ranked entries the list then holds eleven rows.
            List<RankItem> list = new List<RankItem>();
           
            if (mLS.LegionRank.MyRank() != null)
            {
               list.Add(mLS.LegionRank.MyRank());
            }
          
            list.AddRange(mLS.LegionRank.Stream.ToList());
            
            mLCVD.LegionInfoItemList.RefreshDataList(list, (LegionInfoItemViewData data, RankItem item) =>
            {
                // A rank of -1 shows the localized no-rank text instead of the number.
                if (item.Rank == -1)
                {
                    data.Rank.Value = (string)Local.Ins["LEGION_LEGIONLISTVIEW_NONE_RANK"];
                }
                else
                {
                    data.Rank.Value = item.Rank.ToString();
                }
                
                data.Name.Value = item.LegionName;
                data.Level.Value = item.LegionLevel.ToString();
                data.MemberNum.Value = item.LegionMemberNum + "/" + item.LegionMaxMemberNum;
                data.Power.Value = item.LegionPower.Format_resource();
                // Item keeps the source entry so that a click on the row can open its details.
                data.Item = item;
            });

            // The next button shows only while the ranking reports another page.
            mLCVD.ShowNext.Value = mLS.LegionRank.HasNextPage;
        }

        private IEnumerator<Yieldable> DoSearchLegion(string name)
        {
            ServerResult result = lrs.GetLegionRank(name);
            yield return result;
            // On failure the current list is left as it was. On success it is replaced by the
            // single returned legion, and the next button is hidden.
            if (result.Response.Succeed)
            {
                RankDTO dto = result.Response.GetBody<RankDTO>();
                List<RankItem> list = new List<RankItem>();
                RankItem item = new RankItem(dto, SGRankType.LEGION_RANK);

                list.Add(item);

                mLCVD.LegionInfoItemList.RefreshDataList(list, (LegionInfoItemViewData data, RankItem it) =>
                {
                    if (it.Rank == -1)
                    {
                        data.Rank.Value = (string)Local.Ins["LEGION_LEGIONLISTVIEW_NONE_RANK"];
                    }
                    else
                    {
                        data.Rank.Value = it.Rank.ToString();
                    }

                    data.Name.Value = it.LegionName;
                    data.Level.Value = it.LegionLevel.ToString();
                    data.MemberNum.Value = it.LegionMemberNum + "/" + it.LegionMaxMemberNum;
                    data.Power.Value = it.LegionPower.Format_resource();
                    data.Item = it;
                });
                mLCVD.ShowNext.Value = false;
            }
        }

    }
}
