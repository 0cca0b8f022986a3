/*
 * Represents one escort car from a server escort header. Update must run before the car is used:
 * it sets the escort ID, the names, the vertical position and a time trigger that carries the
 * escort ID. Dispose later removes that trigger. The car is keyed by escort ID, not by item ID.
 */
using SLua;
using System.Collections.Generic;
using FF;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MForm.Domain;

namespace Assets.Src.SG.M.MEscort.Domain
{
    /// <summary>
    /// 护送车
    /// </summary>
    public class EscortCar : BasicItem<EscortCarModel>,Keyable<long>
    {
        /// <summary>
        /// 护送车构造 
        /// </summary>
        public EscortCar(EscortCarModel model) : base(model) { }

        #region function

        /// <summary>
        /// 更新数据 
        /// </summary>
        public void Update(EscortHeadDTO dto, int posY)
        {
            EscortID = dto.id;
            PlayerName = dto.playerName;
            HasEscortHelper = dto.hasEscortHelper;
            EscortHelperName = dto.escortPlayerName;
            // Update builds a new trigger each time it runs. Data can only be set after the
            // trigger exists, and it gives the trigger this car's escort ID.
            TimeTriggerInfo = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.ESCORT, dto.trigger);
            TimeTriggerInfo.Data = EscortID;
            PosY = posY;
        }

        #endregion

        #region property

        /// <summary>计算ID</summary>
        public long GetKey()
        {
            // Returns the escort instance ID, so two cars built from the same item model still
            // have distinct keys.
            return EscortID;
        }

        /// <summary>
        /// 护送ID 
        /// </summary>
        public long EscortID { get; private set; }

        /// <summary>
        /// 护送者名字 
        /// </summary>
        public string PlayerName { get; private set; }
        /// <summary>
        /// 是否有护送助手 
        /// </summary>
        public bool HasEscortHelper { get; private set; }

        /// <summary>
        /// 护送助手名字 
        /// </summary>
        public string EscortHelperName { get; private set; }

        /// <summary>
        /// 护送者名字 
        /// </summary>
        public string EscorterName
        {
            // Gives the helper's name when a helper escorts the car and the owner's name
            // otherwise; when HasEscortHelper is true, the result is EscortHelperName.
            get { return HasEscortHelper ? EscortHelperName : PlayerName; }
        }

        /// <summary>
        /// 时间触发器信息 
        /// </summary>
        public TimeTrigger TimeTriggerInfo { get; private set; }

        public int PosY { get; private set; }

        /// <summary>
        /// 标识
        /// </summary>
        public override long ID
        {
            get { return EscortID; }
        }
        #endregion

        public void Dispose()
        {
            // TimeTriggerInfo is assigned only in Update, so Dispose needs an earlier Update.
            TimeTriggerInfo.Remove();
        }
    }
}
