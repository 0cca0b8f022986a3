/*
 * Holds the peakedness tip texts: fixed share labels from the localization table and per-rank
 * value and name lines.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
    class PeakednessDataTipVD : ViewData
    {
        public PeakednessDataTipVD()
        {
        }

        protected override void Init()
        {
            ValueText = NewVal<string>(string.Empty);
            NameText = NewVal<string>(string.Empty);
            // The three share labels are read once in Init and do not change with the rank.
            ShareText = NewVal<string>((string)Local.Ins["PLAYER_PEAKEDNESS_DATA_TIP_SHARE_TEXT"]);
            WorldText = NewVal<string>((string)Local.Ins["PLAYER_PEAKEDNESS_DATA_TIP_SHARE_WORLD"]);
            LegionText = NewVal<string>((string)Local.Ins["PLAYER_PEAKEDNESS_DATA_TIP_SHARE_LEGION"]);
        }

        public ObsVal<string> ValueText { get; private set; }
        public ObsVal<string> NameText { get; private set; }
        public ObsVal<string> ShareText { get; private set; }
        public ObsVal<string> WorldText { get; private set; }
        public ObsVal<string> LegionText { get; private set; }

        public void UpdatePeakednessDataTip(PeakednessDataRank data)
        {
            // Joins the tip and count with a colon, e.g. tip "Top" and TopNum 3 give "Top:3".
            ValueText.Value = data.RankTypeTip + ":" + data.TopNum;
            // The player name is inserted into a localized format string.
            NameText.Value = Local.Ins["PLAYER_PEAKEDNESS_DATA_TIP_NAME_VALUE"].Value.Formatx(data.PlayerName);
        }
    }
}
