/*
 * Row view data for one map mark. Init sets neutral defaults. Update copies a MarkInfo into the
 * observables and builds two display strings: the name followed by the formatted green level, and
 * the bracketed column,row position. The presenter reads Position to find the service's mark for
 * toggles, deletion and focusing.
 */
using FF.Common;
using FF.Event.Observable;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MFriend.Domain;

namespace Assets.Src.SG.M.MFriend.View.Mark
{
    class MarkInfoViewData : ViewData
    {
        public ObsVal<Pos> Position { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> PlayerHead { get; private set; }
        public ObsVal<string> ImgName { get; private set; }
        public ObsVal<string> NameStr { get; private set; }
        public ObsVal<string> PosStr { get; private set; }
        public ObsVal<bool> IsSelectMine { get; private set; }
        public ObsVal<bool> IsSelectFriend { get; private set; }
        public ObsVal<bool> IsSelectEnemy { get; private set; }
        public ObsVal<bool> IsPlayer { get; private set; }

        protected override void Init()
        {
            // These defaults hold until the first Update call.
            Position = NewVal(Pos.P0);
            Name = NewVal(string.Empty);
            PlayerHead = NewVal(string.Empty);
            ImgName = NewVal(string.Empty);
            NameStr = NewVal(string.Empty);
            PosStr = NewVal(string.Empty);
            IsSelectEnemy = NewVal(false);
            IsSelectFriend = NewVal(false);
            IsSelectMine = NewVal(false);
            IsPlayer = NewVal(false);
        }

        public void Update(MarkInfo markInfo)
        {
            Position.Value = markInfo.Position;
            Name.Value = markInfo.Name;
            // PlayerHead is overwritten only when positive and ImgName only when not blank. A row
            // reused for another mark therefore keeps its earlier values if the new mark lacks
            // them.
            if(markInfo.PlayerHead > 0)
            {
                PlayerHead.Value = markInfo.PlayerHead.ToString();
            }
            if (markInfo.ImgName.IsNotBlank())
            {
                ImgName.Value = markInfo.ImgName;
            }
            // The name, a blank, then the formatted level in green.
            NameStr.Value = markInfo.Name.AppendBlank().Append(markInfo.Level.FormatLevel().FormatGreen());
            // Column comes before row. For example, column 12 and row 34 give "12,34" inside the
            // bracket.
            PosStr.Value = markInfo.Position.Col.ToString().Append(",").Append(markInfo.Position.Row).IncludeInBracket();
            IsPlayer.Value = markInfo.IsPlayer;
            IsSelectEnemy.Value = markInfo.IsSelectEnemy;
            IsSelectFriend.Value = markInfo.IsSelectFriend;
            IsSelectMine.Value = markInfo.IsSelectMine;
        }
    }
}
