/*
 * Converts a troop DTO into a member, up to six unit slots and an optional general, and derives
 * troop totals from the unit slots. The DTO spreads the slots over numbered fields, so Update
 * checks each one in turn and keeps only those with a positive item ID. Totals are recomputed on
 * every read by summing the slot list, and the general is never part of them. Update must run
 * before any list or total is read, because the list is only created there.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.DTO;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MGroupWar.Domain
{
    class GroupWarTroop
    {
        private GroupWarMember member;
        private List<GroupWarBattlerInfo> battlerInfos;
        private GroupWarBattlerInfo general;
        /// <summary>
        /// Copied straight from the DTO; unlike TotalNum and TotalRemainNum, it is not derived from
        /// the slots.
        /// </summary>
        private int totalAlterNum;

        public void Update(GroupWarTroopDTO dto)
        {
            // The member and the slot list are replaced on every Update, so nothing from a
            // previous DTO survives in them.
            member = new GroupWarMember();
            member.Update(dto.member);
            battlerInfos = new List<GroupWarBattlerInfo>();

            GroupWarBattlerInfo battlerInfo = null;
            // An item ID of zero or below marks an empty slot and is skipped, so list positions do
            // not match slot indices: if only slots 1 and 4 are filled, they become entries 0 and
            // 1.
            if (dto.index0ItemID > 0)
            {
                battlerInfo = new GroupWarBattlerInfo();
                battlerInfo.ItemID = dto.index0ItemID;
                battlerInfo.TotalNum = dto.index0OldNum;
                battlerInfo.RemainNum = dto.index0NewNum;
                battlerInfos.Add(battlerInfo);
            }
            if (dto.index1ItemID > 0)
            {
                battlerInfo = new GroupWarBattlerInfo();
                battlerInfo.ItemID = dto.index1ItemID;
                battlerInfo.TotalNum = dto.index1OldNum;
                battlerInfo.RemainNum = dto.index1NewNum;
                battlerInfos.Add(battlerInfo);
            }
            if (dto.index2ItemID > 0)
            {
                battlerInfo = new GroupWarBattlerInfo();
                battlerInfo.ItemID = dto.index2ItemID;
                battlerInfo.TotalNum = dto.index2OldNum;
                battlerInfo.RemainNum = dto.index2NewNum;
                battlerInfos.Add(battlerInfo);
            }
            if (dto.index3ItemID > 0)
            {
                battlerInfo = new GroupWarBattlerInfo();
                battlerInfo.ItemID = dto.index3ItemID;
                battlerInfo.TotalNum = dto.index3OldNum;
                battlerInfo.RemainNum = dto.index3NewNum;
                battlerInfos.Add(battlerInfo);
            }
            if (dto.index4ItemID > 0)
            {
                battlerInfo = new GroupWarBattlerInfo();
                battlerInfo.ItemID = dto.index4ItemID;
                battlerInfo.TotalNum = dto.index4OldNum;
                battlerInfo.RemainNum = dto.index4NewNum;
                battlerInfos.Add(battlerInfo);
            }
            if (dto.index5ItemID > 0)
            {
                battlerInfo = new GroupWarBattlerInfo();
                battlerInfo.ItemID = dto.index5ItemID;
                battlerInfo.TotalNum = dto.index5OldNum;
                battlerInfo.RemainNum = dto.index5NewNum;
                battlerInfos.Add(battlerInfo);
            }

            // The general is assigned only when its slot is filled; on a fresh troop, an empty
            // general slot leaves GeneralInfo null.
            if (dto.indexGenItemID > 0)
            {
                general = new GroupWarBattlerInfo();
                general.ItemID = dto.indexGenItemID;
                general.TotalNum = dto.indexGenOldNum;
                general.RemainNum = dto.indexGenNewNum;
                general.Level = dto.indexGenLevel;
                general.Star = dto.indexGenstar;
            }


            totalAlterNum = dto.totalAlterNum;
        }

        public GroupWarMember Member
        {
            get { return member; }
        }

        public List<GroupWarBattlerInfo> BattlerInfos
        {
            get { return battlerInfos; }
        }

        public GroupWarBattlerInfo GeneralInfo
        {
            get { return general; }
        }

        /// <summary>
        /// Sums the unit slots' starting counts and leaves out the general; slots of 10 and 5 give
        /// 15.
        /// </summary>
        public int TotalNum
        {
            get
            {
                return battlerInfos.Stream().Map(i => i.TotalNum).Sum();
            }
        }

        /// <summary>
        /// The same sum taken over remaining counts; GroupWarRecord.AttWin compares it with zero.
        /// </summary>
        public int TotalRemainNum
        {
            get
            {
                return battlerInfos.Stream().Map(i => i.RemainNum).Sum();
            }
        }

        public int TotalAlterNum
        {
            get
            {
                return totalAlterNum;
            }
        }

    }
}
