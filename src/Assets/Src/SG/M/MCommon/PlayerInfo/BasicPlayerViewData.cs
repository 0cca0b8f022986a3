/*
 * Observable snapshot of a player's basic profile for UI binding. Init gives every value a zero or
 * empty default and creates an empty head icon. Update copies a BasicPlayer's fields and derives
 * the display strings from them, so any bound view refreshes from that single call.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.Core.Common;
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MCommon.PlayerInfo
{
    class BasicPlayerViewData : ViewData
    {
        public ObsVal<long> ID { get; private set; }

        public ObsVal<long> Power { get; private set; }

        public ObsVal<string> PowerStr { get; private set; }

        public ObsVal<int> Head { get; private set; }

        public ObsVal<int> Level { get; private set; }

        public ObsVal<string> LevelStr { get; private set; }

        public ObsVal<int> VipLevel { get; private set; }

        public ObsVal<long> Exp { get; private set; }

        public ObsVal<long> MaxExp { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> NameAndLevel { get; private set; }

        public ObsVal<string> LegionName { get; private set; }

        public ObsVal<string> OfficeName { get; private set; }

        public ItemGridViewData HeadIcon { get; private set; }

        protected override void Init()
        {
            ID = NewVal(0L);
            Power = NewVal(0L);
            Head = NewVal(0);
            Level = NewVal(0);
            VipLevel = NewVal(0);
            Exp = NewVal(0L);
            MaxExp = NewVal(0L);
            LevelStr = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            NameAndLevel = NewVal(string.Empty);
            LegionName = NewVal(string.Empty);
            OfficeName = NewVal(string.Empty);
            PowerStr = NewVal(string.Empty);
            HeadIcon = NewData<ItemGridViewData>();
        }

        public void Update(BasicPlayer player)
        {
            ID.Value = player.ID;
            Head.Value = player.Head;
            Level.Value = player.Level;
            VipLevel.Value = player.VipLevel;
            Exp.Value = player.Exp;
            MaxExp.Value = player.MaxExp;
            Power.Value = player.Power;
            // PowerStr holds the raw digits with no grouping or suffix; a power of 12500 becomes
            // "12500".
            PowerStr.Value = player.Power.ToString();
            // LevelStr reads Level.Value, which was set a few lines above, so this line must stay
            // after that assignment.
            LevelStr.Value = Level.Value.FormatLevel();
            Name.Value = player.Name;
            LegionName.Value = player.LegionName;
            OfficeName.Value = player.OfficeName;
            // Combines the name, a blank and the level string formatted green; it also relies on
            // Level having been updated first.
            NameAndLevel.Value = player.Name.AppendBlank().Append(Level.Value.FormatLevel().FormatGreen());
            // The head icon uses the same Head value as its item ID and then switches to the head
            // background.
            HeadIcon.SetItemID(player.Head);
            HeadIcon.SetHeadBgName();
        }
    }
}
