/*
 * Observable row data for one player in the coliseum list. Init gives every field a neutral
 * default, and Update copies a ColiseumPlayer into the fields, turning rank, level and power into
 * display strings.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MColiseum.Domain;

namespace Assets.Src.SG.M.MColiseum.View
{
    class ColiseumPlayerViewData : ViewData
    {

        #region Overrides of ViewData

        protected override void Init()
        {
            IsMyself = NewVal<bool>(false);
            OpponentID = NewVal<long>(0);
            PlayerID = NewVal<long>(0);
            Name = NewVal<string>(string.Empty);
            Rank = NewVal<string>(string.Empty);
            Level = NewVal<string>(string.Empty);
            Power = NewVal<string>(string.Empty);
        }

        #endregion

        public ObsVal<bool> IsMyself { get; private set; }
        public ObsVal<long> OpponentID { get; private set; }
        public ObsVal<long> PlayerID { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Rank { get; private set; }
        public ObsVal<string> Level { get; private set; }
        public ObsVal<string> Power { get; private set; }


        /// <summary>
        /// Called once per row by the list refresh in ColiseumViewData, which passes isMyself as
        /// true when the player's ID equals the local player's ID. OpponentID is kept apart from
        /// PlayerID because the challenge button sends both.
        /// </summary>
        public void Update(ColiseumPlayer player, bool isMyself)
        {
            IsMyself.Value = isMyself;
            OpponentID.Value = player.OpponentID;
            PlayerID.Value = player.ID;
            Name.Value = player.Name;
            Rank.Value = player.Rank.ToString();
            Level.Value = player.Level.ToString();
            Power.Value = player.Power.Format_resource();
        }
    }
}
