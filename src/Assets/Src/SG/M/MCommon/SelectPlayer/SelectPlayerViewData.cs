/*
 * Row data for one selectable player, fillable from a basic player, a mark entry or a legion
 * member. All three routes feed one private update.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.M.MFriend.Domain;
using Assets.Src.SG.M.MLegion.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.SelectPlayer
{
    /// <summary>
    /// 选人列表中的一个玩家
    /// </summary>
    class SelectPlayerViewData : ViewData
    {
        protected override void Init()
        {
            ID = NewVal(0L);
            Name = NewVal(string.Empty);
            LevelStr = NewVal(string.Empty);
            Selected = NewVal(false);
            HeadIcon = NewData<ItemGridViewData>();
        }

        public ObsVal<long> ID { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> LevelStr { get; private set; }

        public ObsVal<bool> Selected { get; private set; }

        public ItemGridViewData HeadIcon { get; private set; }

        public void Update(BasicPlayer player)
        {
            Update(player.ID, player.Name, player.Level, player.Head);
        }

        public void UpdateMarkPlayer(MarkInfo markInfo)
        {
            Update(markInfo.PlayerID, markInfo.Name, markInfo.Level, markInfo.PlayerHead);
        }

        public void UpdateLegionMember(LegionMember member)
        {
            Update(member.PlayerID, member.Name, member.Level, member.Head);
        }

        /// <summary>
        /// Each update also clears Selected, so reusing a row for another player never carries over
        /// a selection. The level is shown as a formatted string, and the head ID becomes the
        /// icon's item with a head background.
        /// </summary>
        private void Update(long id, string name, int level, int head)
        {
            ID.Value = id;
            Name.Value = name;
            LevelStr.Value = level.FormatLevel();
            Selected.Value = false;
            HeadIcon.SetItemID(head);
            HeadIcon.SetHeadBgName();
        }
    }
}
