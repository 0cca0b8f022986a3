/*
 * Drives the capital detail view. SelectTab turns the tab index into a capital item ID and asks
 * the world service for that capital. The reply, onGetCapitalSucc, fills the view data, the rank
 * list, the player's legion rank and hold share, and chooses between the station and attack
 * buttons. Handlers are added on activation and removed on deactivation. Activation replays the
 * tab stored in OnViewLoaded, so the view must be loaded before it is activated.
 */
using System;
using System.Linq;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MWorld.View
{
    class CapitalPresenter : Presenter
    {
        [Inject]
        CapitalViewData mViewData;
        [Inject]
        ItemService mItemService;
        [Inject]
        MLegion.LegionService mLegionService;
        [Inject]
        WorldService mWorldService;
        [Inject]
        WorldEventGroup mWEG;
        [Inject]
        MRank.RankService mRankService;
        [Inject]
        MRank.RankEventGroup mREG;

        /// <summary>
        /// Tab from the load arguments, updated by SelectTab so reactivation returns to the last
        /// tab.
        /// </summary>
        int mIndex;
        /// <summary>
        /// Capital from the latest server reply; it is null until the first reply arrives, and
        /// DoAttack and DoStation pass it on.
        /// </summary>
        Domain.Capital mCapital;
        /// <summary>
        /// Built synchronously in SelectTab, unlike mCapital, which waits for the server reply.
        /// </summary>
        CapitalPlace mCapitalPlace;

        public CapitalPresenter()
        {
        }

        public override void OnViewLoad(object[] args)
        {
        }

        public override void OnViewLoaded(object[] args)
        {
            mIndex = (int)args[0];
        }

        public override void OnViewUnload()
        {
        }

        public override void OnViewActivated()
        {
            // Handlers are added before SelectTab sends its request, so they are in place for the
            // reply.
            mWEG.onGetCapitalSucc.AddHandler(OnGetCapitalSucc);
            mREG.OnRankChange.AddHandler(OnRankChangeHandler);
            SelectTab(mIndex);
        }

        public override void OnViewDeactivate()
        {
            mREG.OnRankChange.RemoveHandler(OnRankChangeHandler);
            mWEG.onGetCapitalSucc.RemoveHandler(OnGetCapitalSucc);
        }

        void OnRankChangeHandler(MRank.RankService service, SGRankType type)
        {
            // Re-reads the rank for the changed type from the rank service and redraws the list.
            UpdateRank(mRankService.GetRank(type));
        }

        void OnGetCapitalSucc(WorldService ws, Domain.Capital c)
        {
            mCapital = c;
            mViewData.UpdateCapital(c);
            UpdateRank(c.GetRank());

            // Sets the no-rank and no-hold texts first; they are replaced only if the player's
            // legion appears in the rank.
            mViewData.MyRankText.Value = "WORLD_CAPITAL_NO_MY_RANK".GetLan();
            mViewData.MyHoldText.Value = "WORLD_CAPITAL_NO_HOLD_NUM".GetLan();
            mViewData.ShowStationBtn.Value = false;

            if (mLegionService.HasLegion)
            {
                var legionID = mLegionService.Legion.ID;
                // Picks the player's legion entries out of the capital's rank; the first match
                // supplies both the rank and the hold share.
                var myRankItems = c.GetRank().Stream.Filter(i => i.LegionID == legionID);
                if (myRankItems.GetFirst().HasValue)
                {
                    mViewData.MyRankText.Value = "WORLD_CAPITAL_MY_RANK".GetLan().Formatx(myRankItems.GetFirst().Value.Rank);
                    // The number is divided by 100 and rounded to two places away from zero, so
                    // 1234 becomes 12.34 and 1235 becomes 12.35 before percent formatting.
                    mViewData.MyHoldText.Value = "WORLD_CAPITAL_HOLD_NUM".GetLan().Formatx(Math.Round(myRankItems.GetFirst().Value.Number / 100f, 2, MidpointRounding.AwayFromZero).ToString().FormatPercent());
                }

                if (c.HasHolder)
                {
                    // The station button is shown only when the holder is the player's own legion.
                    mViewData.ShowStationBtn.Value = legionID == c.Holder.LegionID;
                }
            }

            // The attack button is shown exactly when the station button is hidden, and that
            // includes players with no legion.
            mViewData.ShowAttackBtn.Value = !mViewData.ShowStationBtn;
        }

        void UpdateRank(MRank.Domain.Rank rank)
        {
            mViewData.RankList.RefreshDataList(rank.Stream.ToList(), UpdateRankItem);
            // The next button needs both a further page and a row count that is a multiple of 20;
            // for example, 40 rows show it and 35 hide it.
            mViewData.ShowNextBtn.Value = rank.HasNextPage && rank.Stream.Count() % 20 == 0;
        }

        void UpdateRankItem(CapitalRankItemViewData vd, MRank.Domain.RankItem item)
        {
            vd.UpdateRank(item);
        }

        public void GetRankInfo()
        {
            // Asks for more rank data only when the current rank reports another page; the new
            // rows arrive through OnRankChange.
            var rank = mRankService.GetRank((SGRankType)mViewData.RankType);
            if (rank.HasNextPage)
            {
                mRankService.GetRankInfo((SGRankType)mViewData.RankType);
            }
        }

        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            // Stays 0 for tab indexes outside 0 to 3, and that 0 then goes to both GetItemModel
            // and GetCapital.
            int aliasItemId = 0;
            mIndex = index;

            if (index == 0)
            {
                aliasItemId = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_LUOYANG".GetLan());
            }
            else if (index == 1)
            {
                aliasItemId = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_XUCHANG".GetLan());
            }
            else if (index == 2)
            {
                aliasItemId = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_CHENGDU".GetLan());
            }
            else if (index == 3)
            {
                aliasItemId = mItemService.AliasToItemID("WORLD_CAPITAL_ALIAS_JIANYE".GetLan());
            }

            mCapitalPlace = CapitalPlace.ForModel(mItemService.GetItemModel<CapitalModel>(aliasItemId));

            // The capital arrives later through OnGetCapitalSucc, which sets mCapital.
            mWorldService.GetCapital(aliasItemId);
        }

        public void OpenExplainTip()
        {
            ViewFacade.OpenCommonSADesc("WORLD_CAPITAL_EXPLAIN_TEXT".GetLan());
        }

        public void DoAttack()
        {
            // Without a legion, the player gets a prompt instead of the attack list.
            if (mLegionService.HasLegion)
            {
                ViewFacade.OpenCapitalAttackList(mCapital, mCapitalPlace);
            }
            else
            {
                ViewFacade.OpenPrompt("WORLD_CAPITAL_ATTACK_TIP".GetLan());
            }
        }

        public void DoStation()
        {
            // Unlike DoAttack, this does not check for a legion; the station button is shown only
            // to the holding legion.
            ViewFacade.OpenCapitalStationList(mCapital, mCapitalPlace);
        }
    }
}
