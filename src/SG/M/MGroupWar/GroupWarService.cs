/*
 * Fetches group war rounds from the remote service one at a time and keeps the latest round's
 * state for the group war view. CheckGroupWar starts at round 1 and opens the view.
 * CheckNextGroupWar fetches the following round and PlayBack fetches round 1 again; both announce
 * the change through onGroupWarChanged. Each fetch that returns a record replaces the round
 * number, counts, upcoming members, battle records and result together. Requests run as jobs, so
 * state changes only after the remote call completes.
 */
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.M.MGroupWar.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.Core.Common;
using FF.Event;
namespace Assets.Src.SG.M.MGroupWar
{
    class GroupWarService : BasicService
    {
        [Inject(false)]
        private GroupWarRemoteService mGWRS;

        [Inject(false)]
        private SGViewFacade mViewFacade;

        [Inject(false)]
        private GroupWarEventGroup mGWEG;

        [Inject(false)]
        private FloatService mFS;

        /// <summary>
        /// Kept from CheckGroupWar so later calls can fetch more rounds of the same war.
        /// </summary>
        private string mGroupWarID;

        /// <summary>
        /// Holds the requested round, then is overwritten by the round number the server reports.
        /// </summary>
        private int mStartRound;
        private int mRemainAttNum;
        private int mRemainDefNum;
        private string mDefName;
        private List<GroupWarMember> nextAttMembers;
        private IList<GroupWarMember> nextDefMembers;
        private IList<GroupWarRecord> records;
        private GroupWarResult warResult;

        public int Round { get { return mStartRound; } }
        /// <summary>
        /// True only when the latest fetched round carried a war result.
        /// </summary>
        public bool End { get { return warResult.IsNotNull(); } }
        public IList<GroupWarRecord> WarRecords { get { return records; } }
        public GroupWarResult WarResult { get { return warResult; } }
        
        public int RemainAttNum { get { return mRemainAttNum; } }
        public IList<GroupWarMember> NextAttMembers { get { return nextAttMembers; } }
        public int RemainDefNum { get { return mRemainDefNum; } }
        public string DefName { get { return mDefName; } }
        public IList<GroupWarMember> NextDefMembers { get { return nextDefMembers; } }

        public void PlayBack()
        {
            mStartRound = 1;
            GetGroupWarRounds(mGroupWarID, mStartRound, 1, false);
        }

        public void CheckGroupWar(string groupWarID)
        {
            // A null ID is replaced with an empty string before it is stored and sent.
            groupWarID = groupWarID ?? string.Empty;
            mGroupWarID = groupWarID;
            mStartRound = 1;
            GetGroupWarRounds(mGroupWarID, mStartRound, 1, true);
        }

        public void CheckNextGroupWar()
        {
            // The round is advanced before the request, and the advance stays even if no record
            // comes back.
            mStartRound++;
            GetGroupWarRounds(mGroupWarID, mStartRound, 1, false);
        }

        private void GetGroupWarRounds(string warResultID, int startRound, int roundsNum, bool openView)
        {
            // The work runs as a job, so the caller returns before the response arrives.
            JobCenter.Ins.RunJob(DoGetGroupWarRounds(warResultID, startRound, roundsNum, openView));
        }
        private IEnumerator<Yieldable> DoGetGroupWarRounds(string warResultID, int startRound, int roundsNum, bool openView)
        {
            var result = mGWRS.GetGroupWarRounds(warResultID, startRound, roundsNum);
            yield return result;

            // A failed request leaves all stored state and the view unchanged.
            if (result.Succeed)
            {
                var dto = result.Response.GetBody<GroupWarRoundRecordListDTO>();
                if (dto.roundRecords.IsNotBlank())
                {
                    // Only one round is requested, so only the first record is read.
                    var recordDTO = dto.roundRecords[0];

                    mStartRound = recordDTO.round;
                    mRemainAttNum = recordDTO.remainAttNum;
                    mRemainDefNum = recordDTO.remainDefNum;
                    mDefName = recordDTO.defCamp.name;
                    nextAttMembers = new List<GroupWarMember>();
                    if (recordDTO.nextAtts.IsNotBlank())
                    {
                        foreach (var member in recordDTO.nextAtts)
                        {
                            var gmember = new GroupWarMember();
                            gmember.Update(member);
                            nextAttMembers.Add(gmember);
                        }
                        // Upcoming attackers are stored in the reverse of the order received,
                        // while defenders keep the received order.
                        nextAttMembers.Reverse();
                    }
                    nextDefMembers = recordDTO.nextDefs.Stream().Map(i =>
                    {
                        var member = new GroupWarMember();
                        member.Update(i);
                        return member;
                    }).ToList();

                    records = recordDTO.warRecords.Stream().Map(i =>
                     {
                         var record = new GroupWarRecord();
                         record.Attacker = new GroupWarTroop();
                         record.Attacker.Update(i.attTroop);

                         record.Defender = new GroupWarTroop();
                         record.Defender.Update(i.defTroop);

                         record.BattleReport = i.battleReport;

                         return record;
                     }).ToList();

                    // Cleared every round so that a result from an earlier fetch cannot linger.
                    warResult = null;
                    if (recordDTO.warResult.IsNotNull())
                    {
                        warResult = new GroupWarResult();
                        warResult.AttackerNum = recordDTO.warResult.attackerNum;
                        warResult.LostAttNum = recordDTO.warResult.lostAttNum;
                        warResult.DefendersNum = recordDTO.warResult.defendersNum;
                        warResult.LostDefNum = recordDTO.warResult.lostDefNum;
                    }

                    // The first fetch opens the view; later fetches notify the view that is
                    // already open through the event.
                    if (openView)
                    {
                        mViewFacade.OpenGroupWar();
                    }
                    else
                    {
                        mGWEG.onGroupWarChanged.Trigger(this);
                    }
                    
                }
                else
                {
                    // An empty round list keeps the previous state and only shows a floating
                    // message.
                    mFS.Float(CommonExtensions.GetLan("GROUP_WAR_VIEW_NO_REPORT"));
                }
            }
        }

        protected override IEnumerator<Yieldable> Start()
        {
            yield break;
        }

        protected override void Stop()
        {
        }
        
    }
}
