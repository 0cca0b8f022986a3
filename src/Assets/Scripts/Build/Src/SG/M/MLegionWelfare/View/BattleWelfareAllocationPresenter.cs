/*
 * Lets the user pick a legion member to receive one unit of a stored welfare item. The view passes
 * in the item ID through UpdateInfo, and OnViewEnter requests the member list. When the
 * member-changed event fires, the list is copied, sorted by position and then by power, ranked,
 * and pushed into the shared view data the panel is bound to. A click on a member row calls
 * Allocation, and the allocate-success event closes the view. Both handlers are attached on
 * activation and detached on deactivation.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MLegion;
    using Assets.Src.SG.M.MLegion.Domain;
    using Assets.Src.SG.M.MLegion.View;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Worker;
    using FF.IOC.Injection;
    using global::System.Collections.Generic;
    using UnityEngine.EventSystems;

    class BattleWelfareAllocationPresenter : Presenter
    {
        [InjectAttribute(false)]
        BattleWelfareAllocationViewData mBWAVD;

        [InjectAttribute(false)]
        LegionWelfareService mLWS;

        [InjectAttribute(false)]
        LegionEventGroup leg;

        [InjectAttribute(false)]
        LegionWelfareEventGroup lweg;

        [InjectAttribute(false)]
        LegionService mLS;

        /// <summary>
        /// Item ID set by UpdateInfo; if UpdateInfo never ran, Allocation sends the int default of
        /// 0.
        /// </summary>
        int goodsItemID;

        public void UpdateInfo(int itemID)
        {
            goodsItemID = itemID;
        }

        public void Allocation(LegionMember member)
        {
            // Always allocates a count of 1, to the player ID of the clicked member.
            mLWS.AllocateWelfare(goodsItemID, 1, member.PlayerID);
        }

        public override void OnViewEnter(object[] args)
        {
            // Only requests the members; the rows are filled later, in LegionMemberChangedHandler,
            // when onLegionMemberChanged fires.
            mLS.GetLegionMembers();
        }

        public override void OnViewActivated()
        {
            // Paired with the RemoveHandler calls in OnViewDeactivate, so the handlers only run
            // while the view is active.
            leg.onLegionMemberChanged.AddHandler(LegionMemberChangedHandler);
            lweg.onAllocateSuccessed.AddHandler(AllocateSuccessedHandler);
        }

        public override void OnViewDeactivate()
        {
            leg.onLegionMemberChanged.RemoveHandler(LegionMemberChangedHandler);
            lweg.onAllocateSuccessed.RemoveHandler(AllocateSuccessedHandler);

        }

        private void AllocateSuccessedHandler()
        {
            CloseView();
        }

        private void LegionMemberChangedHandler()
        {
            // Copies MemberList so that sorting reorders only this new list; the LegionMember
            // objects are shared, so Rank is written onto them.
            List<LegionMember> list = new List<LegionMember>();
            list.AddRange(mLS.MemberList);
            list.Sort(PowerComparor);
            for (int i = 0; i < list.Count; i++)
            {
                // Rank is the 1-based position after sorting, so three members get ranks 1, 2 and
                // 3.
                list[i].Rank = i + 1;
            }
            mBWAVD.LegionMemberList.RefreshDataList(list, (LegionMemberItemViewData data, LegionMember item) =>
            {
                data.Rank.Value = item.Rank.ToString();
                data.Name.Value = item.Name;
                data.Job.Value = item.Position.GetLegionPositionName();
                data.Item = item;
            });
        }

        /// <summary>
        /// Orders ascending by Position, then ascending by Power. For example, two members with the
        /// same Position and Power 500 and 800 give 500 - 800 = -300, so the 500-power member ranks
        /// first. The Power difference is cast to int.
        /// </summary>
        private int PowerComparor(LegionMember a, LegionMember b)
        {
            if (a.Position - b.Position == 0)
            {
                return (int)(a.Power - b.Power);
            }
            else
            {
                return a.Position - b.Position;
            }
        }

    }
}
