/*
 * Tracks one server-controlled activity switch. The model carries the configured description and
 * switch type, and ActivitySwitch holds the live open window and ability values, which each Update
 * from a server DTO replaces. IsOpen, the countdown text and the debug string all compare that
 * window with the game clock, so a switch stays closed until Update has run once.
 */
using FF.IOC.Injection;
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;
using sc = SLua.LuaSvr;
using sgc = Assets.Src.Core.Common;
using sge = Assets.Src.Core.External;
using sgfd = Assets.Src.Core.Framework.Domain;
using sgk = Assets.Src.SG.Server.Enum;
using sgs = Assets.Src.SG.System;
using sgss = Assets.Src.SG.System.ServerService;
using sgv = Assets.Src.SG.M.MActivity.View;
using sgdto = Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MActivity.Domain.Switch
{
    [CustomLuaClass]
    internal class ActivitySwitch : sgfd.BasicItem<ActivitySwitchModel>, Core.Common.Keyable<int>
    {
        /// <summary>
        /// Ability values by key, rebuilt from scratch on every Update.
        /// </summary>
        private Dictionary<string, sge.StringEntry> mAbilitys = new Dictionary<string, sge.StringEntry>();

        public ActivitySwitch(ActivitySwitchModel model) : base(model)
        {
            StartTime = 0L;
            EndTime = 0L;
        }

        public sge.StringEntry GetAbilityEntry(string key)
        {
            return mAbilitys.Get(key);
        }

        public void Update(sgdto.ActivitySwitchDTO dto)
        {
            StartTime = dto.onTime;
            EndTime = dto.offTime;
            Effective = true;
            // Clearing before refilling drops abilities that are missing from the new DTO, and a
            // key repeated in the list keeps its last value.
            mAbilitys.Clear();
            if (dto.abilityValues.IsNotBlank())
            {
                foreach (var i in dto.abilityValues)
                {
                    mAbilitys[i.key] = sge.StringEntry.ForDTO(i);
                }
            }
        }

        public bool Effective { get; private set; }

        public long StartTime { get; private set; }

        public long EndTime { get; private set; }

        /// <summary>
        /// The switch is open only after an Update, and both ends of the window are inclusive. With
        /// StartTime 100 and EndTime 200, a game time of 200 is still open and 201 is not.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                long now = GameClock.GameTime;
                return now >= StartTime && now <= EndTime && Effective;
            }
        }

        public override long ID
        {
            get
            {
                return ItemID;
            }
        }

        public string GetEndTimeStr()
        {
            string timeContent = "ACTIVITY_SWITCH_TIME_COUNT_DOWN_FINISH".GetLan().FormatRed();
            if (IsOpen)
            {
                // Remaining time until EndTime, broken into day, hour, minute and second units;
                // when the switch is closed, the red finished text is used instead.
                timeContent = (EndTime - GameClock.GameTime).FormatTimeSpan(false, "d", "h", "m", "s");
            }
            return "ACTIVITY_SWITCH_TIME_COUNT_DOWN".GetLan().Formatx(timeContent).FormatGreen();
        }

        public override string ToString()
        {
            return "[Name:{0}, Type:{1}, 状态:{2}], ItemID:{3}, 结束时间:{4}".Formatx(Name.FormatGreen(), Model.SwitchType.GetName().FormatGreen(), IsOpen ? "开启".FormatGreen() : "未开启".FormatRed(), ItemID.ToString().FormatGreen(), !IsOpen ? string.Empty : EndTime.TimeToDateTime().ToString().FormatGreen());
        }

        /// <summary>
        /// Returns the same ItemID as ID, exposed as the int key.
        /// </summary>
        public int GetKey()
        {
            return this.ItemID;
        }
    }

    [Serializable]
    [CustomLuaClass]
    internal class ActivitySwitchModel : sgfd.BasicItemModel
    {
        [SerializeField]
        private string desc;

        [SerializeField]
        private string switchType;

        public ActivitySwitchModel()
        {
        }

        public string Desc { get { return desc; } }

        /// <summary>
        /// Parsed from the serialized string on every read, not cached.
        /// </summary>
        public sgk::ActivitySwitchType SwitchType { get { return switchType.ToEnum<sgk::ActivitySwitchType>(); } }

        public override sgk::SGItemType ItemType
        {
            get
            {
                return sgk::SGItemType.ACTIVITY_SWITCH;
            }
        }
    }
}
