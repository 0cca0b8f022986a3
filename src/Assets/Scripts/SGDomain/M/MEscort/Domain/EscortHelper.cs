/*
 * Wraps a player offered as an escort helper. It is filled from a helper DTO at construction and
 * on later updates, and its troop thumbnail is attached separately through SetTroop.
 */
using SLua;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using FF;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;

namespace Assets.Src.SG.M.MEscort.Domain
{
    /// <summary>
    /// 护送助手 
    /// </summary>
    class EscortHelper : BasicPlayer, Keyable<long>
    {
        /// <summary>
        /// 护送助手构造 
        /// </summary>
        public EscortHelper(EscortHelperDTO dto)
        {
            Update(dto);
        }
        /// <summary>
        /// 更新数据 
        /// </summary>
        public void Update(EscortHelperDTO dto)
        {
            // Only the name, player ID and head come from the DTO here; power and gender follow in
            // their own calls, and the other fields get zero, empty or one.
            Update(dto.playerName, dto.playerID, dto.head, 0, 0, 0, 0, 0, 0,string.Empty,1,1);
            UpdatePower(dto.power);
            UpdateGender(dto.genderID);
        }
        
        /// <summary>
        /// 助手阵容 
        /// </summary>
        public OtherTroopThumb TroopThumb { get; private set; }

        /// <summary>
        /// 设置阵容信息
        /// </summary>
		public void SetTroop(OtherTroopThumb troopThumb)
		{
            TroopThumb = troopThumb;
		}
        /// <summary>
        /// 获取Key
        /// </summary>
        public long GetKey()
        {
            // Uses the inherited player ID as the key.
            return ID;
        }
    }
}
