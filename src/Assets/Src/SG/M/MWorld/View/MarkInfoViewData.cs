/*
 * Holds the observable fields the mark panel displays and MarkInfoPresenter reads back when
 * saving. Init resolves the localized labels once and sets empty defaults. UpdateMarkInfo then
 * overwrites the place-dependent fields from a Place, reading image, level and name only for
 * cities and mines.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MWorld.Domain;
    using System;
    using FF.Event.Observable;
    using FF.Common;
    using Assets.Src.SG.System.Domain;

    class MarkInfoViewData : ViewData
    {
        public MarkInfoViewData()
        {
        }

        protected override void Init()
        {
            // Labels are resolved once when the data is created. Only the fields set in
            // UpdateMarkInfo change afterwards.
            Title = NewVal(CommonExtensions.GetLan("WORLD_MARK_TITLE"));
            PlaceInfo = NewVal(CommonExtensions.GetLan("WORLD_MARK_POS_INFO_DESC"));
            SelectTypeDesc = NewVal(CommonExtensions.GetLan("WORLD_MARK_SELECT_TYPE_DESC"));
            BackBtnText = NewVal(CommonExtensions.GetLan("COMMON_BACK_BTN"));
            MarkBtnText = NewVal(CommonExtensions.GetLan("COMMON_SAVE_BTN"));

            ImgName = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            PlayerID = NewVal(0L);
            PlayerHead = NewVal(0);
            Level = NewVal(0);
            LevelInfo = NewVal(string.Empty);
            Position = NewVal(Pos.P0);

            SelectMineMark = NewVal(false);
            SelectEnemyMark = NewVal(false);
            SelectFriendMark = NewVal(false);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<long> PlayerID { get; private set; }
        public ObsVal<int> PlayerHead { get; private set; }
        public ObsVal<int> Level { get; private set; }
        public ObsVal<string> ImgName { get; private set; }
        public ObsVal<string> PlaceInfo { get; private set; }
        public ObsVal<string> LevelInfo { get; private set; }
        public ObsVal<string> SelectTypeDesc { get; private set; }
        public ObsVal<string> BackBtnText { get; private set; }
        public ObsVal<string> MarkBtnText { get; private set; }

        public ObsVal<Pos> Position { get; private set; }
        public ObsVal<bool> SelectMineMark { get; private set; }
        public ObsVal<bool> SelectEnemyMark { get; private set; }
        public ObsVal<bool> SelectFriendMark { get; private set; }

        public void UpdateMarkInfo(Place place, int playerHead, long playerID)
        {
            // For places other than CITY or MINE, level stays 0 and name stays empty. ImgName
            // keeps its previous value, because only the two branches assign it.
            int level = 0;
            string name = string.Empty;

            if (place.Type == PlaceType.CITY)
            {
                // The cast relies on CITY places being CityPlace objects. The city image comes
                // from its model, while a mine supplies its image name directly.
                CityPlace cp = (CityPlace)place;
                ImgName.Value = cp.Model.IconName;
                level = cp.Level;
                name = cp.Name;
            }
            else if (place.Type == PlaceType.MINE)
            {
                MinePlace mp = (MinePlace)place;
                ImgName.Value = mp.ImageName;
                level = mp.Level;
                name = mp.Name;
            }

            Name.Value = name;
            PlayerID.Value = playerID;
            PlayerHead.Value = playerHead;
            Position.Value = place.Position;
            Level.Value = level;
            // The template receives level, name, column and row in that order. For example, a
            // level 5 mine at column 12, row 34 passes 5, the mine's name, 12 and 34.
            LevelInfo.Value = FFExtensions.Formatx(CommonExtensions.GetLan("WORLD_MARK_POS_INFO"), level, name, place.Position.Col, place.Position.Row);
        }
    }
}
