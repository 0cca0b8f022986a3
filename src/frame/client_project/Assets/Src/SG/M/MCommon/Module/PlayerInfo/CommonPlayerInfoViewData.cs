/*
 * Holds the observable values the player-info panel binds to and the presenter writes. Init
 * creates every value with a default, so all properties are null until it has run, and it looks up
 * the button captions from localized text at that time. UpdatePlayer copies a BasicPlayer into the
 * display values, formatting level, power and legion through localized templates. Open type,
 * player ID, position, boom and layout values are set separately by the presenter.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;

namespace Assets.Src.SG.M.MCommon.PlayerInfo
{
    class CommonPlayerInfoViewData : BasicPanelViewData
    {
        /// <summary>
        /// Selects the button panel and Lua layout; holds RANK until the presenter sets it from the
        /// view arguments.
        /// </summary>
        public ObsVal<PlayerInfoOpenType> OpenType { get; private set; }
        public ObsVal<long> PlayerID { get; private set; }//点击的角色ID
        public ObsVal<string> HeadName { get; private set; }//点击的玩家的头像
        /// <summary>
        /// Numeric head index handed to the mark view; HeadName receives the same number as text.
        /// </summary>
        public ObsVal<int> Head { get; private set; }//点击的角色头像（是int咯）
        /// <summary>
        /// Raw name used by the mail, chat and shield actions; ShowName receives the same value in
        /// UpdatePlayer.
        /// </summary>
        public ObsVal<string> Name { get; private set; }//点击的角色名
        public ObsVal<string> ShowName { get; private set; }//名称
        public ObsVal<string> Level { get; private set; }//等级
        public ObsVal<string> Power { get; private set; }//战力
        public ObsVal<string> Legion { get; private set; }//军团名
        public ObsVal<long> LegionID { get; private set; }//军团Id
        public ObsVal<string> Position { get; private set; }//坐标
        public ObsVal<string> Office { get; private set; }//官职
        /// <summary>
        /// Current and max boom joined by a slash; BoomLerp holds current divided by max, and both
        /// are set only for world open types.
        /// </summary>
        public ObsVal<string> Boom { get; private set; }//bang/BangMax
        /// <summary>
        /// Declared as a float, though the presenter fills it with an integer from Lua.
        /// </summary>
        public ObsVal<float> PanelHeight { get; private set; }//Panel高
        public ObsVal<float> Spacing { get; private set; }//横纵间距
        public ObsVal<bool> ShowFriendBtn { get; private set; }
        public ObsVal<bool> ShowShieldBtn { get; private set; }
        public ObsVal<bool> ShowMarkBtn { get; private set; }
        public ObsVal<bool> ShowCheckBtn { get; private set; }
        public ObsVal<bool> ShowAttackBtn { get; private set; }
        public ObsVal<bool> ShowStationBtn { get; private set; }
        public ObsVal<bool> ShowRankBtnPanel { get; private set; }
        public ObsVal<bool> ShowWorldSelfBtnPanel { get; private set; }
        public ObsVal<bool> ShowWorldPlayerBtnPanel { get; private set; }
        public ObsVal<bool> ShowFriendBtnPanel { get; private set; }
        public ObsVal<bool> ShowChatBtnPanel { get; private set; }
        public ObsVal<string> FriendBtnText { get; private set; }
        public ObsVal<string> DeleteFriendBtnText { get; private set; }
        public ObsVal<string> WriteBtnText { get; private set; }
        public ObsVal<string> ChatBtnText { get; private set; }
        public ObsVal<string> ShieldBtnText { get; private set; }
        public ObsVal<string> MarkBtnText { get; private set; }
        public ObsVal<string> CheckBtnText { get; private set; }
        public ObsVal<string> AttackBtnText { get; private set; }
        public ObsVal<string> LegionLocationBtnText { get; private set; }
        public ObsVal<string> EnterCityBtnText { get; private set; }
        public ObsVal<float> BoomLerp { get; private set; }
        public ObsVal<bool> IsShowBoom { get; private set; }
        public ObsVal<string> StationBtnText { get; private set; }
        public ObsVal<string> GenderName { get; private set; }
        /// <summary>
        /// Read by OpenChat to choose between chatting and the offline prompt; stays false until a
        /// server reply arrives.
        /// </summary>
        public ObsVal<bool> Online { get; private set; }

        protected override void Init()
        {
            base.Init();

            // Title is inherited from BasicPanelViewData and is filled after base.Init.
            Title.Value = CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_TITLE");

            OpenType = NewVal<PlayerInfoOpenType>(PlayerInfoOpenType.RANK);
            PlayerID = NewVal<long>(0L);
            // Fixed default head name until UpdatePlayer replaces it with the head number as text.
            HeadName = NewVal<string>("touming_di");
            Head = NewVal<int>(0);
            Name = NewVal<string>(string.Empty);
            ShowName = NewVal<string>(string.Empty);
            GenderName = NewVal<string>(string.Empty);
            Level = NewVal<string>(string.Empty);
            Legion = NewVal<string>(string.Empty);
            LegionID = NewVal<long>(0);
            Power = NewVal<string>(string.Empty);
            Position = NewVal<string>(string.Empty);
            Office = NewVal<string>(string.Empty);
            Boom = NewVal<string>(string.Empty);
            BoomLerp = NewVal<float>(0f);

            PanelHeight = NewVal<float>(0f);
            Spacing = NewVal<float>(0f);

            // Button and panel flags all start hidden until the presenter turns on the ones it
            // needs.
            ShowAttackBtn = NewVal<bool>(false);
            ShowCheckBtn = NewVal<bool>(false);
            ShowMarkBtn = NewVal<bool>(false);
            ShowShieldBtn = NewVal<bool>(false);
            ShowFriendBtn = NewVal<bool>(false);

            ShowRankBtnPanel = NewVal<bool>(false);
            ShowWorldSelfBtnPanel = NewVal<bool>(false);
            ShowWorldPlayerBtnPanel = NewVal<bool>(false);
            ShowFriendBtnPanel = NewVal<bool>(false);
            ShowChatBtnPanel = NewVal<bool>(false);
            IsShowBoom = NewVal<bool>(false);
            ShowStationBtn = NewVal<bool>(false);


            Online = NewVal<bool>(false);

            // Captions are looked up once when the data is created; nothing in this class
            // refreshes them afterwards.
            AttackBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_ATTACK_BTN"));
            FriendBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_FRIEND_BTN"));
            DeleteFriendBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_DELETE_FRIEND_BTN"));
            WriteBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_WRITE_BTN"));
            ChatBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_CHAT_BTN"));
            ShieldBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_SHIELD_BTN"));
            CheckBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_CHECK_BTN"));
            MarkBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_MARK_BTN"));
            LegionLocationBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_LEGION_LOCATION_BTN"));
            EnterCityBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_ENTER_CITY_BTN"));
            StationBtnText = NewVal<string>(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_STATION_BTN"));
        }

        public void UpdatePlayer(BasicPlayer player)
        {
            Head.Value = player.Head;
            // A head of 12, for example, gives Head 12 and HeadName "12".
            HeadName.Value = player.Head.ToString();
            ShowName.Value = player.Name;
            // Lowercased name of the gender enum value.
            GenderName.Value = player.Gender.GetName().ToLower();
            Name.Value = player.Name;
            Level.Value = CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_LEVEL").Formatx(player.Level);
            // Power passes through Format_resource before the localized template inserts it.
            Power.Value = CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_POWER").Formatx(player.Power.Format_resource());

            LegionID.Value = player.LegionID;
            // A blank legion name is replaced by the localized none text, still inside the legion
            // template.
            Legion.Value = CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_LEGION").Formatx(player.LegionName.IsNotBlank() ? player.LegionName : CommonExtensions.GetLan("COMMON_DESC_NONE"));
            // Whatever the presenter set through UpdateOfficeName; empty when no office model
            // matched.
            Office.Value = player.OfficeName;

            Online.Value = player.Online;
        }
    }
}
