/*
 * Tracks one gain item of the escort agency: a time trigger and the list of players recorded
 * against it. The constructor sets both to empty, non-null values, and Update refreshes them from
 * a server gain DTO.
 */
using SLua;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework.Domain;
using FF;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MEscort.Domain
{
    /// <summary>
    /// 获得物
    /// </summary>
    public class EscortGain : BasicItem<EscortGainModel>,Keyable<long>
    {
        /// <summary>
        /// 获得物构造 
        /// </summary>
        public EscortGain(EscortGainModel model):base(model)
        {
            Trigger = TimeTrigger.ForEmpty(TimeTriggerType.ESCORT_GAIN);
            RecordPlayerList = new List<BasicPlayer>();
        }

        #region function

        /// <summary>
        /// 更新数据 
        /// </summary>
        public void Update(EscortGainDTO dto)
        {
            // A DTO without a trigger leaves the existing trigger state as it was.
            if (dto.timeTrigger.IsNotNull())
            { 
                Trigger.Update(dto.timeTrigger);
            }
            // The record list is rebuilt on each Update, so it holds only the latest DTO's open
            // records.
            RecordPlayerList.Clear();
            dto.openRecords.Stream().ForEach(i =>
            {
                BasicPlayer player = new BasicPlayer();
                // Only the name, player ID, head and level come from the record; the other stats
                // are passed as zero, empty or one.
                player.Update(i.playerName, i.playerID, i.head, 0, i.level, 0, 0, 0,0,string.Empty, 1,1);
                player.UpdateLegionName(i.legionName);
                RecordPlayerList.Add(player);
            });
        }

        #endregion

        #region property

        /// <summary>
        /// 计算key
        /// </summary>
        public long GetKey()
        {
            // Keyed by item ID, which is the key EscortAgency uses to match an incoming gain DTO.
            return ItemID;
        }

        /// <summary>
        /// 时间触发器 
        /// </summary>
        public TimeTrigger Trigger { get; private set; }

        /// <summary>
        /// 记录列表 
        /// </summary>
        public IList<BasicPlayer> RecordPlayerList { get; private set; }

        /// <summary>
        /// 实例id
        /// </summary>
        public override long ID
        {
            get { return ItemID; }
        }
        #endregion
    }
}
