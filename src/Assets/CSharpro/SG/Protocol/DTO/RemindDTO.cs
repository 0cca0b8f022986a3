/*
 * Wire message of reminder data: unread mail and friend gift counts, per-activity opening days, a
 * legion campaign award value, a coliseum name and an activity switch timestamp, under contract
 * 11040800.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11040800)]
    [global::System.Serializable]
    public class RemindDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int unReadMailNum;
        [ProtoExField(2)]
        public int friendGiftNum;
        /// <summary>
        /// 天天开服 离每个活动开启离现在几天。 例： n &lt; 0,活动已经开始 ；0 ≤ n &lt; 1 今天开启； 1 ≤  n &lt; 2 明天开启
        /// </summary>
        [ProtoExField(3)]
        public List<OSDayRemindDTO> osDayRemindList;
        [ProtoExField(4)]
        public int LegionCampaignAward;
        [ProtoExField(5)]
        public string firstColiseumName;
        /// <summary>
        /// 活动开关的时间戳
        /// </summary>
        [ProtoExField(6)]
        public long activitySwitchLoadTime;
        public RemindDTO()
        {
        }
		/// <summary>
		/// This explicit interface getter returns the same 11040800 as the attribute and as
		/// _DTOID_.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return 11040800;}}
		public static int _DTOID_{get{return 11040800;}}
        
    }
}
