/*
 * Holds the observable fields that a legion member detail popup binds to. There are text fields
 * for name, position, rank, level, power, donation, online state and the exit button label, plus a
 * gender flag and one flag per action button. Init gives every text field an empty string and
 * every flag true, so each of the seven buttons starts visible until something sets its flag
 * false. Each property is assigned once in Init through NewVal and has a private setter, so
 * outside code changes the wrapped Value, never the property itself.
 */
using System;
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionMemberCheckViewData : ViewData
    {
        public LegionMemberCheckViewData() { }

        protected override void Init()
        {
            Name = this.NewVal<string>(string.Empty);
            Position = this.NewVal<string>(string.Empty);
            Rank = this.NewVal<string>(string.Empty);
            Level = this.NewVal<string>(string.Empty);
            Male = this.NewVal<bool>(true);
            Power = this.NewVal<string>(string.Empty);
            Donate = this.NewVal<string>(string.Empty);
            Online = this.NewVal<string>(string.Empty);
            ShowMail = this.NewVal<bool>(true);
            ShowChat = this.NewVal<bool>(true);
            ShowUpgradePosition = this.NewVal<bool>(true);
            ShowKickOut = this.NewVal<bool>(true);
            ShowTransfer = this.NewVal<bool>(true);
            ShowExit = this.NewVal<bool>(true);
            ShowArrange = this.NewVal<bool>(true);
            ExitBtnInfo = this.NewVal<string>(string.Empty);
        }

        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Position { get; private set; }
        public ObsVal<string> Rank { get; private set; }
        public ObsVal<string> Level { get; private set; }
        public ObsVal<Boolean> Male { get; private set; }
        public ObsVal<string> Power { get; private set; }
        public ObsVal<string> Donate { get; private set; }
        public ObsVal<string> Online { get; private set; }
        public ObsVal<string> ExitBtnInfo { get; private set; }

        public ObsVal<Boolean> ShowMail { get; private set; }
        public ObsVal<Boolean> ShowChat { get; private set; }
        public ObsVal<Boolean> ShowUpgradePosition { get; private set; }
        public ObsVal<Boolean> ShowKickOut { get; private set; }
        public ObsVal<Boolean> ShowTransfer { get; private set; }
        public ObsVal<Boolean> ShowExit { get; private set; }
        public ObsVal<Boolean> ShowArrange { get; private set; }
    }
}
