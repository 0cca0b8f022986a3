/*
 * Ranks legion members by daily activity. OnViewEnter requests the member list. The member-changed
 * handler is attached on load and detached on unload; it copies the list, sorts it, writes 1-based
 * ranks and refreshes the row data, putting the formatted activity value in each row's Extra
 * field.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MLegion;
    using Assets.Src.SG.M.MLegion.Domain;
    using Assets.Src.SG.M.MLegion.View;
    using Assets.Src.SG.System;
    using FF.Event;
    using FF.Worker;
    using FF.IOC.Injection;
    using global::System.Collections.Generic;

    class LegionActiveRankPresenter : Presenter
    {
        [InjectAttribute(false)]
        LegionActiveRankViewData mLARVD;

        [InjectAttribute(false)]
        LegionWelfareService mLWS;

        [InjectAttribute(false)]
        LegionEventGroup leg;

        [InjectAttribute(false)]
        LegionService mLS;

        public override void OnViewEnter(object[] args)
        {
            mLS.GetLegionMembers();
        }

        public override void OnViewLoad(object[] args)
        {
            leg.onLegionMemberChanged.AddHandler(LegionMemberChangedHandler);
        }
        public override void OnViewUnload()
        {
            leg.onLegionMemberChanged.RemoveHandler(LegionMemberChangedHandler);
        }

        private void LegionMemberChangedHandler()
        {
            List<LegionMember> list = new List<LegionMember>();

            list.AddRange(mLS.MemberList);
            list.Sort(Comparor);
            for (int i = 0; i < list.Count; i++)
            {
                // Rank is written onto the LegionMember objects themselves, so it holds the result
                // of whichever ordering ran last.
                list[i].Rank = i + 1;
            }
            mLARVD.LegionMemberList.RefreshDataList(list, (LegionMemberItemViewData data, LegionMember item) =>
            {
                data.Rank.Value = item.Rank.ToString();
                data.Name.Value = item.Name;
                data.Job.Value = item.Position.GetLegionPositionName();
                data.Extra.Value = CommonExtensions.Format_resource(item.DailyActi);
                data.Item = item;
            });
        }

        /// <summary>
        /// Sorts descending by DailyActi, then by Power, then by Level. For example, with a at
        /// activity 30 and b at 50 it returns 50 - 30 = 20, which is above 0, so b ranks ahead of
        /// a.
        /// </summary>
        private int Comparor(LegionMember a, LegionMember b)
        {
            if (a.DailyActi == b.DailyActi)
            {
                if (a.Power == b.Power)
                {
                    return b.Level - a.Level;
                }
                else
                {
                    // Each Power is cast to int before the subtraction.
                    return (int)b.Power - (int)a.Power;
                }
            }
            else
            {
                return b.DailyActi - a.DailyActi;
            }
        }

    }
}
