// Stand-in for the game's server: what each request gets. Login, relogin, create role, rename and load game are
// answered from the player kept in memory (Players); mission rewards, daily login, time and imperial awards and VIP
// gifts from what it keeps of each player's (AwardState, a mission reward pushing the mission's new state); a
// campaign fight and a general's recruit from the player's campaign (CampaignState) and fighters, pushing what changed; every
// other request gets a plain success whose body is a blank object (Blank) of the type its caller reads (BodyTypes,
// from the callers' GetBody<T>()), or no body where the caller reads none. The protocol numbers are the client's own
// (the P_ constants of its *RemoteService classes). Building upgrades and builds, soldiers' production and the
// academy's research run as tasks on the server's clock (Tasks.cs); an upgrade's end pushes what it changed (the
// building, the player's exp and level, the building positions it opened).
// Legions (their techs, welfare and campaign) and the rank lists are answered from those kept beside the players
// (Legions.cs); what a member pays and gains in them (contributions, welfare, the legion shops) LegionFuncs.cs's;
// the legion campaign's levels, fights and awards LegionCampaign.cs's.
// The world map and marches are World's (World.cs), the escort agency Escort.cs's; an embattled form is kept and pushed back (Embattled).
// Buying energy, the chapters' boxes, sweeps, fighter powers, the supplied forms and form points are Campaign.cs's.
// Mails, chats, shields, other players' info, game settings and gift cards are Social.cs's.
// The shop's goods, buying them, using goods, putting on equips and drawing them, the heads, changing the head,
// gaining prestige, upgrading role skills and the academy's sciences are answered from the player too, and push what
// they changed (resources, goods, a general got, an arm store's equips, the equips drawn).
// The office, the leadership and pay orders are Player.cs's; taking off, strengthening, starring and decomposing equips
// Equips.cs's; a new player's novice packs and welcome letter Novice.cs's. A rename after the first costs gold; a
// refused buy, promotion or upgrade carries its TryToDoFailDTO.
// ACTIVITY's gift bags (the invest plan) are Gifts.cs's; ACTIVITY_PERIOD's soldier dial SoldierDial.cs's.
// The activity switches and the ranking activities (OSRANK's day rank, the period's consume rank) are RankActivities.cs's.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.ProtoEx;
using LocalAction = Assets.Src.Core.Framework.Domain.LocalAction;

namespace GameServer
{
    public partial class Answers
    {
        // The stand-in's own result codes: a request that needs a logged-in player on a connection without one; a
        // request it could not read (e.g. parameters of other types than the remote service sends).
        public const int NOT_LOGGED_IN = 1;
        public const int BAD_REQUEST = 2;
        // A friend request naming no player the stand-in knows (or the asking player itself).
        public const int NO_SUCH_PLAYER = 3;
        // A mission reward, login/time/imperial award or VIP gift the player may not take (not finished, no login award
        // times left, already taken, above its VIP level, or unknown).
        public const int NOT_GAINABLE = 40;
        // A buy or use the player lacks the means for: too little gold, too few goods or shop goods left.
        public const int NOT_ENOUGH = 4;
        // What the player's level does not reach (the demand type PLAYER_LEVEL_GE, as the client's
        // PRODUCER_MAX_NUM_ERROR_CODE is PRODUCE_TASK_NUM_GE's): a role skill's upgrade.
        public const int PLAYER_LEVEL_TOO_LOW = 1051001;

        // Starting resources of a new player.
        private static readonly int[] START_RESOURCES =
        {
            (int)ResourcesType.GOLD, (int)ResourcesType.IRON, (int)ResourcesType.WOOD,
            (int)ResourcesType.FOOD, (int)ResourcesType.SILVER, (int)ResourcesType.SYCEE
        };
        private const long START_RESOURCE_NUMBER = 10000;
        private const long START_RESOURCE_MAX = 100000;
        // Built buildings of a new player: imperial city, barracks, parade ground, academy, manufacturer.
        private static readonly int[] START_BUILDINGS = { 1071000001, 1071000008, 1071000009, 1071000010, 1071000012 };
        // The barracks' soldier producer (BUI$barracks' producerID, SPR$barracks).
        private const int BARRACKS_PRODUCER_ITEM_ID = 1075000001;
        private const int MANUFACTURER_PRODUCER_ITEM_ID = 1061000001;
        // VIP 0's exp to the next level (the item model VIP$0's maxExp).
        private const long VIP0_MAX_EXP = 100;
        // The most players one may shield in chat.
        private const int SHIELD_MAX_NUM = 50;

        // Protocol -> the body type its caller reads (a blank one is sent).
        private static readonly Dictionary<int, Type> BodyTypes = new Dictionary<int, Type>
        {
            { BattleRemoteService.P_Report, typeof(BattleReportDTO) },
            { BuildingRemoteService.P_BuyAutoUpgrade, typeof(BuildingAutoSettingsDTO) },
            { BuildingRemoteService.P_BuyBuildQueue, typeof(BuildQueueListDTO) },
            { BuildingRemoteService.P_CancelAutoUpgrade, typeof(BuildingAutoSettingsDTO) },
            { BuildingRemoteService.P_Destroy, typeof(BuildingDTO) },
            { BuildingRemoteService.P_SetAutoUpgrade, typeof(BuildingAutoSettingsDTO) },
            { CampaignRemoteService.P_BattleCampaign, typeof(BattleReportDTO) },
            { CampaignRemoteService.P_MopUp, typeof(BattleBreviaryDTO) },
            { CapitalWarRemoteService.P_Apply, typeof(CapitalWarApplyDTO) },
            { CapitalWarRemoteService.P_CancelApply, typeof(CapitalWarApplyDTO) },
            { CapitalWarRemoteService.P_GetCapitalWar, typeof(CapitalWarDTO) },
            { CapitalWarRemoteService.P_GetMember, typeof(CapitalWarMemberDTO) },
            { CapitalWarRemoteService.P_Inspire, typeof(InspireAdditionDTO) },
            { ColiseumRemoteService.P_ColiseumBattle, typeof(ColiseumBattleResultDTO) },
            { ColiseumRemoteService.P_GetColiseum, typeof(ColiseumDTO) },
            { ColiseumRemoteService.P_RefreshOpponents, typeof(ColiseumOpponentListDTO) },
            { DailyLoginRemoteService.P_GainAward, typeof(DailyLoginResultDTO) },
            { EquipRemoteService.P_Strengthen, typeof(EquipDTO) },
            { EquipRemoteService.P_UpgradeStar, typeof(EquipDTO) },
            { EscortRemoteService.P_Escort, typeof(EscortHeadDTO) },
            { EscortRemoteService.P_GetEscort, typeof(EscortDTO) },
            { EscortRemoteService.P_GetEscortAgency, typeof(EscortAgencyDTO) },
            { EscortRemoteService.P_GetSupporters, typeof(EscortHelperListDTO) },
            { EscortRemoteService.P_RefreshCar, typeof(int) },
            { EscortRemoteService.P_Rob, typeof(EscortRobResultDTO) },
            { FriendRemoteService.P_AddFriend, typeof(FriendListDTO) },
            { FriendRemoteService.P_DeleteFriend, typeof(FriendListDTO) },
            { FriendRemoteService.P_FindFriend, typeof(FriendDTO) },
            { FriendRemoteService.P_GainAllGift, typeof(GainGiftResultDTO) },
            { FriendRemoteService.P_GetFriendInfo, typeof(FriendListDTO) },
            { FriendRemoteService.P_PresentAllGift, typeof(SendGiftResultDTO) },
            { GeneralRemoteService.P_OpenGeneralTreasure, typeof(GeneralTreasureAwardDTO) },
            { GeneralRemoteService.P_OpenPlace, typeof(GeneralTreasureDTO) },
            { GeneralRemoteService.P_UpgradeSkill, typeof(GeneralSkillDTO) },
            { GiftRemoteService.P_BuyGift, typeof(GiftListDTO) },
            { GroupWarRemoteService.P_GetGroupWarRounds, typeof(GroupWarRoundRecordListDTO) },
            { LeaderRemoteService.P_GetHeadList, typeof(HeadListDTO) },
            { LegionRemoteService.P_Accept, typeof(LegionMemberDTO) },
            { LegionRemoteService.P_Apply, typeof(BooleanListDTO) },
            { LegionRemoteService.P_Appoint, typeof(LegionMemberDTO) },
            { LegionRemoteService.P_BattleLegionCampaign, typeof(BattleReportDTO) },
            { LegionRemoteService.P_Create, typeof(LegionDTO) },
            { LegionRemoteService.P_GetApplicants, typeof(ApplicantListDTO) },
            { LegionRemoteService.P_GetLegion, typeof(LegionDTO) },
            { LegionRemoteService.P_GetLegionCampaignChapter, typeof(LegionCampaignChapterDTO) },
            { LegionRemoteService.P_GetLegionCampaignInfo, typeof(LegionCampaignDTO) },
            { LegionRemoteService.P_GetLegionCampaignLevels, typeof(LegionCampaignLevelsDetailDTO) },
            { LegionRemoteService.P_GetLegionMembers, typeof(LegionMemberListDTO) },
            { LegionRemoteService.P_GetLegionRank, typeof(RankDTO) },
            { LegionRemoteService.P_GetMemberApplyInfo, typeof(LegionMemberApplyInfoDTO) },
            { LegionRemoteService.P_Promotion, typeof(LegionMemberDTO) },
            { LegionRemoteService.P_ReceiveJoinAward, typeof(LegionMemberInfoDTO) },
            { LegionRemoteService.P_Setting, typeof(LegionDTO) },
            { LegionRemoteService.P_TransferChief, typeof(LegionMemberListDTO) },
            { LegionWelfareRemoteService.P_GetLegionWelfareInfo, typeof(LegionWelfareDTO) },
            { LegionWelfareRemoteService.P_ReceiveActiveWelfare, typeof(LegionWelfareDTO) },
            { MissionRemoteService.P_GetSysMissions, typeof(MissionPackListDTO) },
            { OSActivityRemoteService.P_GetOSActivityInfo, typeof(OSActivityDayDTO) },
            { PayPlanRemoteService.P_Order, typeof(PayPlanOrderDTO) },
            { PlayerRemoteService.P_GetActivitySwitches, typeof(ActivitySwitchListDTO) },
            { PlayerRemoteService.P_GetPower, typeof(PlayerPowerDTO) },
            { PlayerRemoteService.P_GetRemindInfo, typeof(RemindDTO) },
            { RankRemoteService.P_GetActivityRankList, typeof(ActivityRankListDTO) },
            { RankRemoteService.P_GetActivityRankListAward, typeof(ActivityRankAwardListDTO) },
            { RankRemoteService.P_GetPeakednessRankList, typeof(PeakednessDataListDTO) },
            { RankRemoteService.P_GetRankList, typeof(RankListDTO) },
            { ResourcesRemoteService.P_BuyResource, typeof(ResourcesBuyListDTO) },
            { RoleSkillRemoteService.P_ResetSkill, typeof(RoleSkillListDTO) },
            { RoleSkillRemoteService.P_UpgradeSkill, typeof(RoleSkillDTO) },
            { RouletteRemoteService.P_GetRoulette, typeof(RouletteDTO) },
            { RouletteRemoteService.P_Turn, typeof(RouletteTurnResultDTO) },
            { ScienceRemoteService.P_GetScienceList, typeof(ScienceListDTO) },
            { ShopRemoteService.P_GetShopInfos, typeof(ShopListDTO) },
            { SoldierDialRemoteService.P_Turn, typeof(SoldierDialResultDTO) },
            { TechRemoteService.P_Contribute, typeof(ContributeResultDTO) },
            { TechRemoteService.P_GetTechInstitute, typeof(LegionTechOwnerDTO) },
            { TreasureBoxRemoteService.P_OpenEquipTreasure, typeof(EquipTreasureAwardDTO) },
            { TreasureBoxRemoteService.P_OpenHuntTreasure, typeof(HuntTreasureAwardDTO) },
            { VipRemoteService.P_BuyGift, typeof(VipDTO) },
            { WorldRemoteService.P_GetCapital, typeof(CapitalDTO) },
            { WorldRemoteService.P_GetCapitalRaided, typeof(QuestListDTO) },
            { WorldRemoteService.P_GetCapitalStation, typeof(QuestListDTO) },
            { WorldRemoteService.P_GetCapitalsOccupyInfo, typeof(CapitalOccupyInfoListDTO) },
            { WorldRemoteService.P_GetPlaces, typeof(PlaceListDTO) },
            { WorldRemoteService.P_ReconnoitreCapital, typeof(MailDTO) },
            { WorldRemoteService.P_ReconnoitreCity, typeof(MailDTO) },
            { WorldRemoteService.P_ReconnoitreMine, typeof(MailDTO) },
        };

        private static Dictionary<int, string> sNames;

        private readonly Action<string> mLog;
        private readonly Dictionary<string, PlayerRecord> mPlayers = new Dictionary<string, PlayerRecord>();
        // Player id -> the ids of its friends, in the order added.
        private readonly Dictionary<long, List<long>> mFriends = new Dictionary<long, List<long>>();
        private long mLastPlayerID = 10000;
        private readonly World mWorld = new World();
        // Player id -> its embattled forms by item id.
        private readonly Dictionary<long, Dictionary<int, FormDTO>> mForms = new Dictionary<long, Dictionary<int, FormDTO>>();
        // Player id -> its missions, awards and VIP gifts.
        private readonly Dictionary<long, AwardState> mAwardStates = new Dictionary<long, AwardState>();

        public Answers(Action<string> log)
        {
            mLog = log ?? delegate { };
            mWorld.Push = PushTo;
            mWorld.Mail = (playerID, mail) => { lock (mMails) { mail.mailID = ++mLastMailID; Mails(playerID).Add(mail); } };
            mWorld.LegionOf = p => { lock (mLegions) { LegionRecord l = LegionOf(p); LegionInfoDTO d = l == null ? null : Blank.Of<LegionInfoDTO>(); if (d != null) { d.id = l.ID; d.name = l.Name; } return d; } };
            mWorld.TakeGoods = (s, itemID, num) => TakeGoods(s, itemID, num, LocalAction.WORLD_CITY_RELOCATE);
            mWorld.CityForm = p => { lock (mForms) { FormDTO f; if (!Forms(p.PlayerID).TryGetValue(MAIN_CITY_FORM_ITEM_ID, out f)) return null; EmbattledDTO e = Blank.Of<EmbattledDTO>(); e.indexes.AddRange(f.indexes); return e; } };
        }

        // The player of an account, once it has logged in (null before).
        public PlayerRecord FindPlayer(string account)
        {
            lock (mPlayers)
            {
                PlayerRecord p;
                return mPlayers.TryGetValue(account, out p) ? p : null;
            }
        }

        public Response Answer(Session session, Request request)
        {
            int code = 0;
            object body;
            try
            {
                body = Body(session, request, ref code);
            }
            catch (Exception e)
            {
                mLog("GameServer: " + request.Protocol + " failed: " + e);
                code = BAD_REQUEST;
                body = null;
            }
            lock (session)
            {
                session.Number++;
            }
            mLog("GameServer: " + Describe(request) + " -> " + code + (body == null ? "" : " " + body.GetType().Name));
            return NewResponse(request.ID, request.Protocol, code, body, session.Number);
        }

        private object Body(Session session, Request request, ref int code)
        {
            List<object> args = request.ParamList ?? new List<object>();
            switch (request.Protocol)
            {
                case PlayerRemoteService.P_Login:
                case PlayerRemoteService.P_Relogin:
                    session.Player = Login((string)args[0]);
                    return LoginDTO(session.Player);
                case PlayerRemoteService.P_Ping:
                case PlayerRemoteService.P_Resend:
                    return null;
            }
            if (session.Player == null)
            {
                code = NOT_LOGGED_IN;
                return null;
            }
            if (AnswerLegionFuncs(session, request.Protocol, args, ref code, out object legionFuncsBody)) return legionFuncsBody;
            if (AnswerLegionCampaign(session, request.Protocol, args, ref code, out object legionCampaignBody)) return legionCampaignBody;
            if (AnswerEquipCampaign(session, request, args, ref code, out object equipCampaignBody)) return equipCampaignBody;
            object legionBody;
            if (AnswerLegion(session, request.Protocol, args, ref code, out legionBody))
            {
                return legionBody;
            }
            object socialBody;
            if (AnswerSocial(session, request, args, ref code, out socialBody))
            {
                return socialBody;
            }
            if (AnswerArena(session, request, args, ref code, out object arenaBody)) return arenaBody;
            if (AnswerCampaign(session, request, args, ref code, out object campaignBody)) return campaignBody;
            if (mWorld.Answer(session, request.Protocol, args, ref code, out object worldBody)) return worldBody;
            if (AnswerTask(session, request, args, ref code, out object taskBody)) return taskBody;
            if (AnswerPlayer(session, request.Protocol, args, ref code, out object playerBody)) return playerBody;
            if (AnswerEquips(session, request.Protocol, args, ref code, out object equipsBody)) return equipsBody;
            if (AnswerEscort(session, request.Protocol, args, ref code, out object escortBody)) return escortBody;
            if (AnswerGoods(session, request.Protocol, args, ref code, out object goodsBody)) return goodsBody;
            if (AnswerGeneralTreasure(session, request.Protocol, args, ref code, out object treasureBody)) return treasureBody;
            if (AnswerGeneral(session, request.Protocol, args, ref code, out object generalBody)) return generalBody;
            if (AnswerGifts(session, request.Protocol, args, ref code, out object giftsBody)) return giftsBody;
            if (AnswerSoldierDial(session, request.Protocol, args, ref code, out object dialBody)) return dialBody;
            if (AnswerRankActivities(session, request.Protocol, args, ref code, out object rankActivityBody)) return rankActivityBody;
            switch (request.Protocol)
            {
                case PlayerRemoteService.P_Create:
                    PlayerDTO created = WithWelcomeMail(session.Player, Create(session.Player, (string)args[0], Convert.ToInt32(args[1])));
                    SendAwardMail(session.Player, WELCOME_MAIL_TITLE, WELCOME_MAIL_CONTENT, ResourcesType.SILVER, WELCOME_MAIL_SILVER);
                    return created;
                case PlayerRemoteService.P_Rename:
                    return Rename(session, (string)args[0], Convert.ToInt32(args[1]), ref code);
                case PlayerRemoteService.P_LoadGame:
                    GameDTO game = WithLegion(session.Player,
                        WithMissionsAndActivities(GameDTO(session.Player), session.Player));
                    mWorld.Load(session.Player, game);
                    game.formOwner.forms.AddRange(Forms(session.Player.PlayerID).Values);
                    AddEscortResources(session.Player, game);
                    game.giftList.Add(GrowGiftList(session.Player));
                    return WithCampaign(game, session.Player);
                case MissionRemoteService.P_ReceiveAward:
                    return ReceiveMissionAward(session, Convert.ToInt32(args[0]), ref code);
                case DailyLoginRemoteService.P_GainAward:
                    return GainLoginAward(session, ref code);
                case TimeAwardRemoteService.P_GainAward:
                    return GainTimeAward(session, Convert.ToInt32(args[0]), ref code);
                case ImperialAwardRemoteService.P_GainAward:
                    return GainImperialAward(session, Convert.ToInt32(args[0]), ref code);
                case VipRemoteService.P_BuyGift:
                    return BuyVipGift(session, Convert.ToInt32(args[0]), ref code);
                case PlayerRemoteService.P_GetPower:
                    return PlayerPower(session.Player);
                case CampaignRemoteService.P_BattleCampaign:
                    return CampaignFight(session, Convert.ToInt32(args[0]), (EmbattledDTO)args[1], ref code);
                case GeneralRemoteService.P_Recruit:
                    return Recruit(session, Convert.ToInt32(args[0]), ref code);
                case GroupWarRemoteService.P_GetGroupWarRounds:
                    return mWorld.GroupWarRounds((string)args[0], Convert.ToInt32(args[1]), Convert.ToInt32(args[2]));
                case FriendRemoteService.P_GetFriendInfo:
                    return FriendList(session.Player);
                case FriendRemoteService.P_FindFriend:
                    return FindFriend((string)args[0], ref code);
                case FriendRemoteService.P_AddFriend:
                    return ChangeFriend(session.Player, Convert.ToInt64(args[0]), true, ref code);
                case FriendRemoteService.P_DeleteFriend:
                    return ChangeFriend(session.Player, Convert.ToInt64(args[0]), false, ref code);
                case FormRemoteService.P_Embattled:
                    Embattled(session, Convert.ToInt32(args[0]), (EmbattledDTO)args[1]);
                    return null;
                case WorldRemoteService.P_GetPlaces:
                    return mWorld.Places(Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), (PositionListDTO)args[2]);
                case WorldRemoteService.P_Mine:
                    mWorld.Mine(session, (PositionDTO)args[0], (EmbattledDTO)args[1], ref code);
                    return null;
                case WorldRemoteService.P_GetCapital:
                    return mWorld.Capital(Convert.ToInt32(args[0]), ref code);
                case ShopRemoteService.P_GetShopInfos:
                    return ShopList(session.Player, (string)args[0]);
                case ShopRemoteService.P_BuyGoods:
                    return BuyGoods(session, Convert.ToInt32(args[0]), Convert.ToInt64(args[1]), Convert.ToInt32(args[2]), ref code);
                case EquipRemoteService.P_PutOn:
                    return PutOnEquip(session, Convert.ToInt64(args[0]), ref code);
                case ScienceRemoteService.P_GetScienceList:
                    return ScienceList(session.Player);
                case RoleSkillRemoteService.P_UpgradeSkill:
                    return UpgradeRoleSkill(session, Convert.ToInt32(args[0]), ref code);
                case LeaderRemoteService.P_AwardExploit:
                    return AwardExploit(session, Convert.ToInt32(args[0]), ref code);
                case LeaderRemoteService.P_GetHeadList:
                    return HeadList();
                case LeaderRemoteService.P_ChangeHead:
                    return ChangeHead(session.Player, Convert.ToInt32(args[0]), ref code);
                case TreasureBoxRemoteService.P_OpenEquipTreasure:
                    return OpenEquipTreasure(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
                case LeaderRemoteService.P_GainNovicePacks:
                    return GainNovicePacks(session, ref code);
                case PackagesRemoteService.P_UseGoods:
                    return UseGoods(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), ref code);
            }
            Type type;
            return BodyTypes.TryGetValue(request.Protocol, out type) ? Blank.Of(type) : null;
        }

        private PlayerRecord Login(string account)
        {
            lock (mPlayers)
            {
                PlayerRecord p;
                if (!mPlayers.TryGetValue(account, out p))
                {
                    p = new PlayerRecord();
                    p.PlayerID = ++mLastPlayerID;
                    p.Account = account;
                    p.Name = string.Empty;
                    p.Gender = (int)Gender.MALE;
                    foreach (int building in START_BUILDINGS)
                    {
                        p.Buildings[building] = 1;
                    }
                    foreach (int res in START_RESOURCES)
                    {
                        p.Resources[res] = START_RESOURCE_NUMBER;
                    }
                    p.Resources[(int)ResourcesType.NORMAL_EQUIP_TREASURE_FREE_TIMES] = START_FREE_EQUIP_DRAWS;
                    p.Resources[(int)ResourcesType.OFFICE_AWARD_EXPLOIT_TIMES] = START_AWARD_EXPLOIT_TIMES;
                    p.Resources[(int)ResourcesType.PRESTIGE] = 0;
                    p.Resources[(int)ResourcesType.ACHIEVEMENT] = 0;
                    p.Resources[(int)ResourcesType.ENERGY] = START_ENERGY;
                    p.Resources[(int)ResourcesType.EQUIP_EXPEDITION_TIMES] = EXPEDITION_TIMES; // EquipCampaign.cs
                    p.Resources[(int)ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES] = LEGION_CAMPAIGN_CHALLENGE_TIMES; // LegionCampaign.cs
                    p.Resources[(int)ResourcesType.NOVICE_PACKS_TIMES] = START_NOVICE_PACKS_TIMES; // Novice.cs
                    p.Resources[(int)ResourcesType.GENERAL_TREASURE_COIN_FREE_TIMES] = GENERAL_TREASURE_FREE_TIMES;
                    p.Resources[(int)ResourcesType.GENERAL_TREASURE_GOLD_FREE_TIMES] = GENERAL_TREASURE_FREE_TIMES;
                    foreach (int[] goods in START_GOODS)
                    {
                        p.Goods[goods[0]] = goods[1];
                    }
                    p.Goods[FIRST_GENERAL_SOUL_ITEM_ID + 1] = RECRUIT_SOULS;
                    p.Goods[MULT_GENERAL_SOUL_ITEM_ID] = CHAPTER_BOX_SOULS; // universal souls for a general's chips (Campaign.cs)
                    p.Generals[FIRST_GENERAL_ITEM_ID] = 1;
                    p.Soldiers[START_SOLDIER_ITEM_ID] = START_SOLDIERS;
                    p.Soldiers[START_SOLDIER_ITEM_ID + 1] = 0; // the other producible soldier (SOL$lancer), none yet
                    foreach (int[] transform in SOLDIER_TRANSFORMS)
                    {
                        p.Soldiers[transform[0]] = 0; // the soldiers the parade ground transforms to, none yet (Tasks.cs)
                    }
                    foreach (int equip in START_EQUIPS)
                    {
                        p.Equips[p.Equips.Count + 1] = equip;
                    }
                    mPlayers[account] = p;
                }
                return p;
            }
        }

        private static LoginDTO LoginDTO(PlayerRecord p)
        {
            LoginDTO dto = Blank.Of<LoginDTO>();
            dto.playerID = p.PlayerID;
            dto.scopeType = 0;
            dto.version = "1.0.0";
            dto.serverTime = DateTime.Now.GetTime();
            dto.uncreated = !p.Created;
            return dto;
        }

        private static PlayerDTO Create(PlayerRecord p, string name, int gender)
        {
            p.Created = true;
            p.Name = name ?? string.Empty;
            p.Gender = gender;
            p.CreateAt = DateTime.Now.GetTime();
            return PlayerDTO(p);
        }

        // The first naming (on CREATE_ROLE) is free; each later one costs 100 * (times + 1) gold
        // (CREATE_ROLE_VIEW_RENAME_COST_LUA).
        private static PlayerRenameDTO Rename(Session session, string name, int gender, ref int code)
        {
            PlayerRecord p = session.Player;
            long cost = p.RenameTimes == 0 ? 0 : 100L * (p.RenameTimes + 1);
            if (Have(p.Resources, (int)ResourcesType.GOLD) < cost)
            {
                code = NOT_ENOUGH;
                return null;
            }
            if (cost > 0)
            {
                session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, -cost));
            }
            p.Name = name ?? string.Empty;
            p.Gender = gender;
            p.RenameTimes++;
            PlayerRenameDTO dto = Blank.Of<PlayerRenameDTO>();
            dto.playerName = p.Name;
            dto.gender = p.Gender;
            dto.renameTimes = p.RenameTimes;
            return dto;
        }

        private static PlayerDTO PlayerDTO(PlayerRecord p)
        {
            PlayerDTO dto = Blank.Of<PlayerDTO>();
            dto.playerID = p.PlayerID;
            dto.name = p.Name;
            dto.level = p.Level;
            dto.exp = p.Exp;
            dto.maxExp = MaxExp(p.Level);
            dto.gender = p.Gender;
            dto.renameTimes = p.RenameTimes;
            dto.head = p.Head;
            dto.createAt = p.CreateAt;
            dto.loginDayNum = 1;
            dto.leadership = LeaderShip(p.LeadershipLevel);
            dto.suppliers.Add(LEADER_SUPPLIER_ID); // so the player has capacities (Building.BuildCD reads BUILD_CD on it)
            return dto;
        }

        // Item models the starting data names (Data/res/ab/config/itemmodels): the general treasure, the normal
        // campaign's first two chapters and their first levels (three levels a chapter).
        private const int GENERAL_TREASURE_ITEM_ID = 1131000001;
        private const int FIRST_CAMPAIGN_CHAPTER_ITEM_ID = 1101000001;
        private const int FIRST_CAMPAIGN_LEVEL_ITEM_ID = 1102000001;
        private const int CAMPAIGN_CHAPTER_LEVELS = 3;
        private const int CAMPAIGN_LEVEL_MAX_STAR = 3;

        // The plainest game: the player at level 1 with the starting resources, everything else blank.
        private GameDTO GameDTO(PlayerRecord p)
        {
            GameDTO dto = Blank.Of<GameDTO>();
            dto.player = PlayerDTO(p);
            dto.office = OfficeDTO(p);
            dto.paidBack = null; // nothing paid, nothing to pay back
            dto.vipDTO.playerID = p.PlayerID;
            dto.dailyLogin.open = true; // the daily login award is on (HOME shows its entry; no award times yet)
            dto.vipDTO.maxExp = VIP0_MAX_EXP;
            foreach (int res in p.Resources.Keys)
            {
                dto.resourcesList.resourcesList.Add(ResourceDTO(res, p.Resources[res], ResourceMax(res)));
            }
            // game settings (OptionsService reads one per GameSetupType shown on GAME_SETTINGS): all on for a new player,
            // as the player has turned them since (Social.cs)
            foreach (GameSetupType setup in new[] { GameSetupType.BACKGROUND_MUSIC, GameSetupType.KEYBOARD_MUSIC,
                GameSetupType.DISPLAY_BUILD_NAME, GameSetupType.ENERGY_FULL_NOTICE })
            {
                GameSetupDTO s = Blank.Of<GameSetupDTO>();
                s.typeID = (int)setup;
                s.open = GameSetupOpen(p, setup);
                dto.setupList.setupList.Add(s);
            }
            lock (p.Goods)
            {
                foreach (KeyValuePair<int, long> goods in p.Goods)
                {
                    GoodsDTO g = Blank.Of<GoodsDTO>();
                    g.itemID = goods.Key;
                    g.number = goods.Value;
                    dto.goodsList.goodsList.Add(g);
                }
            }
            lock (p.Equips)
            {
                foreach (KeyValuePair<long, int> equip in p.Equips)
                {
                    dto.equipList.equips.Add(EquipDTO(p, equip.Key));
                }
                foreach (int armStore in p.WornEquips.Keys)
                {
                    dto.armStoreList.armStores.Add(ArmStoreDTO(p, armStore));
                }
            }
            dto.producerList.producerList.Add(Producer(ACADEMY_PRODUCER_ITEM_ID, FindTask(p, ACADEMY_PRODUCER_ITEM_ID)));
            AddGeneralTreasure(p, dto); // the general treasure and its free times' producers (GeneralTreasure.cs)
            AddGains(p, dto); // the gains the player's goods started (Goods.cs)
            AddFormPoints(p.Level, dto); // the form points open at the player's level (Campaign.cs)
            // The player's buildings (a new player's are built at level 1; item models BUI$...: building, BTY$...: its
            // type), the build queues (all free) and the power they make.
            lock (p.Buildings)
            {
                foreach (KeyValuePair<int, int> building in p.Buildings)
                {
                    dto.buildingList.buildingList.Add(BuildingDTO(building.Key, building.Value));
                }
            }
            foreach (int position in OpenPositions(p))
            {
                dto.buildingList.buildingList.Add(BuildablePosition(position));
            }
            for (int i = 1; i <= BUILD_QUEUES; i++)
            {
                dto.buildingList.buildQueueList.buildQueues.Add(BuildQueue(i, FindTask(p, i)));
            }
            dto.playerPower = PlayerPower(p);
            // the barracks' producer, with its task in production if one runs (Tasks.cs)
            dto.producerList.producerList.Add(Producer(BARRACKS_PRODUCER_ITEM_ID, FindTask(p, BARRACKS_PRODUCER_ITEM_ID)));
            // the manufacturer's producer (GPR$manufacturer): MANUFATURE produces goods on it
            dto.producerList.producerList.Add(Producer(MANUFACTURER_PRODUCER_ITEM_ID, FindTask(p, MANUFACTURER_PRODUCER_ITEM_ID)));
            // the parade ground's (SPR$parade_ground): PARADE_GROUND transforms soldiers on it
            dto.producerList.producerList.Add(Producer(PARADE_GROUND_PRODUCER_ITEM_ID, FindTask(p, PARADE_GROUND_PRODUCER_ITEM_ID)));
            // the generals' training queue (GTQ$queue_1, Generals.cs)
            dto.producerList.producerList.Add(Producer(GENERAL_TRAINER_ITEM_ID, FindTask(p, GENERAL_TRAINER_ITEM_ID)));
            return dto;
        }

        // Forms: what a player embattles on a form (item model FOR$...) is kept and pushed back as the form.
        private Dictionary<int, FormDTO> Forms(long playerID)
        {
            lock (mForms)
            {
                Dictionary<int, FormDTO> forms;
                if (!mForms.TryGetValue(playerID, out forms))
                {
                    forms = new Dictionary<int, FormDTO>();
                    mForms[playerID] = forms;
                }
                return forms;
            }
        }

        private void Embattled(Session session, int itemID, EmbattledDTO embattled)
        {
            FormDTO form = Blank.Of<FormDTO>();
            form.itemID = itemID;
            form.indexes.AddRange(embattled.indexes);
            form.suppliers.Add(LEADER_SUPPLIER_ID);
            lock (mForms)
            {
                Forms(session.Player.PlayerID)[itemID] = form;
            }
            session.Pushes.Add(form);
        }

        // Friends: a player finds another by name and adds it (not itself) as a friend; gifts stay blank.
        private PlayerRecord FindPlayer(long playerID)
        {
            lock (mPlayers)
            {
                foreach (PlayerRecord p in mPlayers.Values)
                {
                    if (p.Created && p.PlayerID == playerID)
                    {
                        return p;
                    }
                }
                return null;
            }
        }

        private static FriendDTO FriendDTO(PlayerRecord p)
        {
            FriendDTO dto = Blank.Of<FriendDTO>();
            dto.playerID = p.PlayerID;
            dto.playerName = p.Name;
            dto.playerLevel = 1;
            dto.canPresent = true;
            return dto;
        }

        private FriendListDTO FriendList(PlayerRecord p)
        {
            FriendListDTO dto = Blank.Of<FriendListDTO>();
            lock (mFriends)
            {
                List<long> ids;
                if (mFriends.TryGetValue(p.PlayerID, out ids))
                {
                    foreach (long id in ids)
                    {
                        PlayerRecord friend = FindPlayer(id);
                        if (friend != null)
                        {
                            dto.friendList.Add(FriendDTO(friend));
                        }
                    }
                }
            }
            return WithGifts(p, dto);
        }

        private FriendDTO FindFriend(string name, ref int code)
        {
            PlayerRecord p = FindPlayerByName(name);
            if (p != null)
            {
                return FriendDTO(p);
            }
            code = NO_SUCH_PLAYER;
            return null;
        }

        // The list kept under key in map, made empty on first use.
        internal static List<T> ListOf<TKey, T>(Dictionary<TKey, List<T>> map, TKey key)
        {
            List<T> list;
            if (!map.TryGetValue(key, out list))
            {
                list = new List<T>();
                map[key] = list;
            }
            return list;
        }

        private FriendListDTO ChangeFriend(PlayerRecord p, long friendID, bool add, ref int code)
        {
            if (friendID == p.PlayerID || FindPlayer(friendID) == null)
            {
                code = NO_SUCH_PLAYER;
                return null;
            }
            lock (mFriends)
            {
                List<long> ids = ListOf(mFriends, p.PlayerID);
                ids.Remove(friendID);
                if (add)
                {
                    ids.Add(friendID);
                }
            }
            return FriendList(p);
        }

        // Missions, awards, pay plans and VIP gifts (item models MPK$/PAC$/MIS$, LAW$, TAI$, IMA$, PAY$, VIP$). A new
        // player has the main, weekly, achievement and period (total consume) missions going, the daily login mission
        // done, the first pay not made; the day's power award taken and no daily login award to gain yet (one would pop
        // up on entering the game); the online award ready ONLINE_AWARD_MS after the role's creation; one imperial award
        // on the world. The capital war is in its stage on the world's clock (GroupWar.cs).
        // { mission type, pack itemID, mission itemID, state, condition current, condition expect }
        private static readonly int[][] START_MISSIONS =
        {
            new[] { (int)SGMissionType.MAIN, 1083000001, 1082000001, (int)MissionState.ACCEPTED, 1, 2 },
            new[] { (int)SGMissionType.MAIN, 1083000001, NEXT_MAIN_MISSION_ID, (int)MissionState.INVALID, 1, 3 },  // given on the first's reward
            new[] { (int)SGMissionType.DAILY, 1083000003, 1082000002, (int)MissionState.FINISHED, 1, 1 },
            new[] { (int)SGMissionType.DAILY_PROGRESS, 1083000004, 1082000008, (int)MissionState.ACCEPTED, 0, 10 },
            new[] { (int)SGMissionType.WEEKLY, 1083000005, 1082000003, (int)MissionState.ACCEPTABLE, 0, 5 },
            new[] { (int)SGMissionType.PLAYER_ACHI, 1083000007, 1082000004, (int)MissionState.ACCEPTED, 1, 5 },
            new[] { (int)SGMissionType.ACHI_PROGRESS, 1083000009, 1082000005, (int)MissionState.ACCEPTED, 0, 100 },
            new[] { (int)SGMissionType.FIRST_PAY_PLAN, 1083000002, 1082000006, (int)MissionState.ACCEPTED, 0, 1 },
            new[] { (int)SGMissionType.PERIOD_TOTAL_CONSUME, 1213000001, 1082000007, (int)MissionState.ACCEPTED, 0, 100 },
            new[] { (int)SGMissionType.LOGIN_GOAL, 1083000010, 1082000009, (int)MissionState.FINISHED, 1, 1 },  // OSACTIVITY: day one's login,
            new[] { (int)SGMissionType.LOGIN_GOAL, 1083000010, 1082000107, (int)MissionState.ACCEPTED, 1, 7 },  // day seven's (OSA_DAY_SEVEN_DETAIL)
            new[] { (int)SGMissionType.LOGIN_GOAL_BOX, 1083000011, 1082000101, (int)MissionState.FINISHED, 1, 1 },  // and its box
            new[] { (int)SGMissionType.TIME_LIMITED, 1207000001, TIME_LIMITED_MISSION_ID, (int)MissionState.ACCEPTED, 1, 2 },  // OSRANK's day one target
        };
        // A weekly mission's award is the server's: 50 gold.
        private const int WEEKLY_AWARD_ITEM_ID = 1104000061;
        private const long WEEKLY_AWARD_NUMBER = 50;
        private static readonly int[] PAY_PLAN_IDS = { 1095000001, 1095000002, 1095000003 };
        // The login awards: LOGIN_AWARDS_A_TYPE a LoginAwardType, numbered by type from FIRST_LOGIN_AWARD_ID; the
        // n-th gain gives each type's ((n - 1) % LOGIN_AWARDS_A_TYPE + 1)-th.
        private const int FIRST_LOGIN_AWARD_ID = 1142000001;
        private const int LOGIN_AWARD_TYPES = 3;
        private const int LOGIN_AWARDS_A_TYPE = 2;
        private const int ONLINE_AWARD_ID = 1141000001;
        private const long ONLINE_AWARD_MS = 3000;
        private const int IMPERIAL_AWARD_ID = 1137000001;
        private const int IMPERIAL_AWARD_X = 10;
        private const int IMPERIAL_AWARD_Y = 10;
        private const long IMPERIAL_AWARD_GOLD = 20; // IMA$award_1's awards
        // { resource, the first award's number, the second's } of each LoginAwardType (LAW$award_t_n's awards).
        private static readonly long[][] LOGIN_AWARDS =
        {
            new long[] { (long)ResourcesType.SILVER, 1000, 2000 },
            new long[] { (long)ResourcesType.FOOD, 1000, 2000 },
            new long[] { (long)ResourcesType.GOLD, 10, 20 },
        };
        // VIP$0's itemID: a gift's VIP level is its itemID less this.
        private const int VIP0_GIFT_ID = 1201000001;
        private const int VIP_GIFTS = 4; // VIP$0 to VIP$3
        private const long VIP_GIFT_SYCEE = 10;
        private const long VIP_GIFT_SILVER = 1000;

        private AwardState Awards(PlayerRecord p)
        {
            lock (mAwardStates)
            {
                AwardState s;
                if (!mAwardStates.TryGetValue(p.PlayerID, out s))
                {
                    s = new AwardState();
                    foreach (int[] m in START_MISSIONS)
                    {
                        s.Missions[m[2]] = m[3];
                        s.Progress[m[2]] = m[4];
                    }
                    s.OnlineAwardAt = p.CreateAt + ONLINE_AWARD_MS;
                    s.ImperialAwards.Add(IMPERIAL_AWARD_ID);
                    mAwardStates[p.PlayerID] = s;
                }
                return s;
            }
        }

        private GameDTO WithMissionsAndActivities(GameDTO dto, PlayerRecord p)
        {
            AwardState s = Awards(p);
            lock (s)
            {
                LoginToday(s);
                dto.missionPackList = MissionPackList(s);
                dto.payPlanIDs.AddRange(PAY_PLAN_IDS);
                dto.resourcesList.resourcesList.Add(ResourceDTO((int)ResourcesType.LOGIN_AWARD_TIMES, s.LoginAwardTimes, 1));
                dto.timeAwardList.Add(TimeAward(TimeAwardType.ONLINE, ONLINE_AWARD_ID + s.OnlineAwards, s.OnlineAwardGained,
                    s.OnlineAwardAt - DateTime.Now.GetTime(), s.OnlineAwards == 0 ? ONLINE_AWARD_MS : NEXT_ONLINE_AWARD_MS));
                dto.timeAwardList.Add(TimeAward(TimeAwardType.POWER, 0, true, 0, 0));
                foreach (int award in s.ImperialAwards)
                {
                    ImperialAwardDTO a = Blank.Of<ImperialAwardDTO>();
                    a.itemID = award;
                    a.x = IMPERIAL_AWARD_X;
                    a.y = IMPERIAL_AWARD_Y;
                    dto.imperialAwardList.Add(a);
                }
                dto.vipDTO.gifts.AddRange(s.VipGifts);
            }
            dto.activityListDTO = StagedActivities();
            dto.activitySwitchList = ActivitySwitches(); // RankActivities.cs
            return dto;
        }

        // The staged activities: the capital war in its present stage (GroupWar.cs).
        private ActivityListDTO StagedActivities()
        {
            ActivityListDTO dto = Blank.Of<ActivityListDTO>();
            dto.activities.Add(mWorld.CapitalWarActivity());
            return dto;
        }

        private static MissionPackListDTO MissionPackList(AwardState s)
        {
            MissionPackListDTO dto = Blank.Of<MissionPackListDTO>();
            foreach (int[] m in START_MISSIONS)
            {
                if (s.Missions[m[2]] == (int)MissionState.INVALID)
                {
                    continue; // not given yet
                }
                MissionPackDTO pack = dto.packList.Find(x => x.itemID == m[1]);
                if (pack == null)
                {
                    pack = Blank.Of<MissionPackDTO>();
                    pack.itemID = m[1];
                    pack.missionType = m[0];
                    dto.packList.Add(pack);
                }
                pack.missionList.missionList.Add(MissionDTO(s, m));
            }
            return dto;
        }

        private static MissionDTO MissionDTO(AwardState s, int[] m)
        {
            MissionDTO mission = Blank.Of<MissionDTO>();
            mission.itemID = m[2];
            mission.missionState = s.Missions[m[2]];
            MissionConditionDTO condition = Blank.Of<MissionConditionDTO>();
            condition.id = 1;
            condition.current = s.Progress[m[2]];
            condition.expect = m[5];
            condition.satisfy = condition.current >= m[5];
            mission.conditions.Add(condition);
            if (m[0] == (int)SGMissionType.WEEKLY)
            {
                AwardDTO award = Blank.Of<AwardDTO>();
                award.itemID = WEEKLY_AWARD_ITEM_ID;
                award.itemType = (int)SGItemType.RESOURCES;
                award.number = WEEKLY_AWARD_NUMBER;
                mission.awardList.awardList.Add(award);
            }
            return mission;
        }

        private static TimeAwardDTO TimeAward(TimeAwardType type, int itemID, bool end, long remain, long duration)
        {
            TimeAwardDTO dto = Blank.Of<TimeAwardDTO>();
            dto.awardType = (int)type;
            dto.awardItemID = itemID;
            dto.end = end;
            dto.timeTrigger.remain = Math.Max(0, remain);
            dto.timeTrigger.endRemain = Math.Max(0, remain);
            dto.timeTrigger.duration = duration;
            dto.timeTrigger.totalDuration = duration;
            return dto;
        }

        // A finished mission's reward, once; pushes the mission's new state.
        private object ReceiveMissionAward(Session session, int missionID, ref int code)
        {
            AwardState s = Awards(session.Player);
            lock (s)
            {
                int state;
                if (!s.Missions.TryGetValue(missionID, out state) || state != (int)MissionState.FINISHED)
                {
                    code = NOT_GAINABLE;
                    return null;
                }
                s.Missions[missionID] = (int)MissionState.REWARDED;
                MissionAlterDTO alter = Blank.Of<MissionAlterDTO>();
                alter.itemID = missionID;
                alter.missionState = (int)MissionState.REWARDED;
                alter.mission = null;
                session.Pushes.Add(alter);
            }
            MissionRewarded(session, missionID);
            return null;
        }

        // One award of each LoginAwardType, while the player has login award times.
        private object GainLoginAward(Session session, ref int code)
        {
            AwardState s = Awards(session.Player);
            lock (s)
            {
                if (s.LoginAwardTimes <= 0)
                {
                    code = NOT_GAINABLE;
                    return null;
                }
                s.LoginAwardTimes--;
                session.PushesFirst.Add(LoginAwardTimesAlter(s.LoginAwardTimes));
                int nth = s.LoginAwardsGained++ % LOGIN_AWARDS_A_TYPE;
                DailyLoginResultDTO dto = Blank.Of<DailyLoginResultDTO>();
                for (int type = 0; type < LOGIN_AWARD_TYPES; type++)
                {
                    dto.awardList.Add(FIRST_LOGIN_AWARD_ID + type * LOGIN_AWARDS_A_TYPE + nth);
                    session.Pushes.Add(AlterResource(session.Player, (ResourcesType)LOGIN_AWARDS[type][0], LOGIN_AWARDS[type][1 + nth]));
                }
                return dto;
            }
        }

        // The online awards in turn, each once its time is up (the day's power award is already taken).
        private object GainTimeAward(Session session, int itemID, ref int code)
        {
            AwardState s = Awards(session.Player);
            lock (s)
            {
                if (itemID != ONLINE_AWARD_ID + s.OnlineAwards || s.OnlineAwardGained)
                {
                    code = NOT_GAINABLE;
                    return null;
                }
                OnlineAwardTaken(session, s);
                return null;
            }
        }

        private object GainImperialAward(Session session, int itemID, ref int code)
        {
            AwardState s = Awards(session.Player);
            lock (s)
            {
                if (!s.ImperialAwards.Remove(itemID))
                {
                    code = NOT_GAINABLE;
                    return null;
                }
            }
            session.Pushes.Add(AlterResource(session.Player, ResourcesType.GOLD, IMPERIAL_AWARD_GOLD));
            return null;
        }

        // A VIP gift of the player's VIP level (0: no VIP exp is kept) or below, once, for its sycee (VIP$n's
        // VIP_BUY_GIFT_NORMAL: 10 * (n + 1)); it gives its silver (VIP$n's awards: 1000 * (n + 1)).
        private object BuyVipGift(Session session, int giftID, ref int code)
        {
            PlayerRecord p = session.Player;
            AwardState s = Awards(p);
            lock (s)
            {
                int level = giftID - VIP0_GIFT_ID;
                if (level < 0 || level > Math.Min(s.VipLevel, VIP_GIFTS - 1) || s.VipGifts.Contains(giftID))
                {
                    code = NOT_GAINABLE;
                    return null;
                }
                if (!Pay(session, ResourcesType.SYCEE, VIP_GIFT_SYCEE * (level + 1)))
                {
                    return CostFail(ResourcesType.SYCEE, VIP_GIFT_SYCEE * (level + 1), ref code);
                }
                session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, VIP_GIFT_SILVER * (level + 1)));
                s.VipGifts.Add(giftID);
                VipDTO dto = Blank.Of<VipDTO>();
                dto.playerID = p.PlayerID;
                dto.level = s.VipLevel;
                dto.maxExp = VIP0_MAX_EXP;
                dto.gifts.AddRange(s.VipGifts);
                return dto;
            }
        }

        // Buildings, power, exp and level. A building upgrade finishes at once (the item models give no upgrade time),
        // raising the building one level; the player's power is POWER_PER_BUILDING_LEVEL for each level of its
        // buildings, and each finished upgrade gives EXP_PER_BUILDING_LEVEL exp for each level the building now has;
        // level L needs MaxExp(L) exp to reach L + 1.
        private const int BUILD_QUEUES = 2; // BQU$queue's canOpenPosNumFx at VIP 0
        private const long POWER_PER_BUILDING_LEVEL = 100;
        private const long EXP_PER_BUILDING_LEVEL = 10;
        private const long EXP_PER_PLAYER_LEVEL = 100;

        private static long MaxExp(int level)
        {
            return EXP_PER_PLAYER_LEVEL * level;
        }

        // A built building; its capacity item (id: the building's) counts in the player's power.
        private static BuildingDTO BuildingDTO(int itemID, int level)
        {
            BuildingDTO b = Blank.Of<BuildingDTO>();
            b.id = itemID;
            b.itemID = itemID;
            b.level = level;
            b.buildingTypeID = itemID - 1000000;
            b.capacityItem.id = itemID;
            b.capacityItem.aboutPower = true;
            b.buildCD = UpgradeCD(level);
            return b;
        }

        // PlayerPowerDTO.power is in hundredths (the client's PowerStore divides it by 100).
        private static PlayerPowerDTO PlayerPower(PlayerRecord p)
        {
            long power = 0;
            lock (p.Buildings)
            {
                foreach (int level in p.Buildings.Values)
                {
                    power += POWER_PER_BUILDING_LEVEL * level;
                }
            }
            PlayerPowerDTO dto = Blank.Of<PlayerPowerDTO>();
            dto.power = power * 100;
            AddFighterPowers(p, dto);
            return dto;
        }

        // The end of a building's upgrade or build (Tasks.cs runs it): pushes the building at its new level with the queue
        // it used free again; an upgrade also the exp gained, and the player's new level if the exp reached it.
        private void Upgraded(Session session, int itemID, long queueID, long duration)
        {
            PlayerRecord p = session.Player;
            List<int> openBefore = OpenPositions(p);
            int level;
            lock (p.Buildings)
            {
                p.Buildings.TryGetValue(itemID, out level);
                p.Buildings[itemID] = ++level;
            }
            BuildResultDTO result = Blank.Of<BuildResultDTO>();
            result.building = BuildingDTO(itemID, level);
            result.buildQueue.id = queueID;
            result.buildQueue.timeTrigger = World.Trigger(0, duration);
            session.Pushes.Add(result);
            MissionsOnUpgrade(session, itemID, level);
            if (level == 1)
            {
                return;
            }

            long gained = EXP_PER_BUILDING_LEVEL * level;
            PlayerExpAlterDTO alter = Blank.Of<PlayerExpAlterDTO>();
            alter.level = p.Level;
            alter.exp = p.Exp + gained;
            alter.maxExp = MaxExp(p.Level);
            alter.recvNum = gained;
            alter.action = (int)Assets.Src.Core.Framework.Domain.LocalAction.BUILDING_UPGRADE_NORMAL;
            session.Pushes.Add(alter);

            int oldLevel = p.Level;
            p.Exp += gained;
            while (p.Exp >= MaxExp(p.Level))
            {
                p.Exp -= MaxExp(p.Level);
                p.Level++;
            }
            if (p.Level > oldLevel)
            {
                PlayerUpgradeDTO upgrade = Blank.Of<PlayerUpgradeDTO>();
                upgrade.playerID = p.PlayerID;
                upgrade.level = p.Level;
                upgrade.exp = p.Exp;
                upgrade.maxExp = MaxExp(p.Level);
                upgrade.leadership = LeaderShip(p.LeadershipLevel);
                upgrade.alterLevel = p.Level - oldLevel;
                upgrade.action = alter.action;
                session.Pushes.Add(upgrade);
                session.Pushes.Add(GrowGiftList(p)); // the invest plan counts the level (Gifts.cs)
                MissionsOnLevelUp(session, p.Level);
                PushOpenedFormPoints(session, oldLevel);
            }
            foreach (int position in OpenPositions(p))
            {
                if (!openBefore.Contains(position))
                {
                    session.Pushes.Add(BuildablePosition(position));
                }
            }
        }

        // The building positions a new player has not built, with what opens each (BUI$...'s BUILDING_OPEN_NORMAL: the
        // player's level and the imperial city's): { building itemID, player level, imperial city level }. An open
        // position is sent as a building without a type (the client shows it buildable); one opened by an upgrade is
        // pushed.
        private const int IMPERIAL_CITY_ITEM_ID = 1071000001;
        private static readonly int[][] POSITIONS =
        {
            new[] { 1071000002, 1, 1 }, new[] { 1071000003, 1, 1 }, new[] { 1071000004, 1, 1 },
            new[] { 1071000005, 1, 3 }, new[] { 1071000006, 1, 4 }, new[] { 1071000007, 1, 1 },
            new[] { 1071000011, 8, 4 }, new[] { 1071000013, 10, 5 }, new[] { 1071000014, 5, 3 },
            new[] { 1071000015, 15, 8 }, new[] { 1071000016, 10, 5 },
        };

        private static List<int> OpenPositions(PlayerRecord p)
        {
            List<int> open = new List<int>();
            lock (p.Buildings)
            {
                int imperialCity;
                p.Buildings.TryGetValue(IMPERIAL_CITY_ITEM_ID, out imperialCity);
                foreach (int[] position in POSITIONS)
                {
                    if (!p.Buildings.ContainsKey(position[0]) && p.Level >= position[1] && imperialCity >= position[2])
                    {
                        open.Add(position[0]);
                    }
                }
            }
            return open;
        }

        private static BuildingDTO BuildablePosition(int itemID)
        {
            BuildingDTO b = BuildingDTO(itemID, 0);
            b.buildingTypeID = 0;
            b.capacityItem = null;
            return b;
        }

        // The connections open now (the Server's), to push to other players.
        private readonly List<Session> mSessions = new List<Session>();

        public void AddSession(Session session)
        {
            lock (mSessions)
            {
                mSessions.Add(session);
            }
        }

        public void RemoveSession(Session session)
        {
            lock (mSessions)
            {
                mSessions.Remove(session);
            }
        }

        // Pushes what a request changed for a player: after the answer on the asking connection when it is that
        // player's, at once on each connection of the player otherwise.
        public void PushTo(Session from, long playerID, object body)
        {
            if (from.Player != null && from.Player.PlayerID == playerID)
            {
                from.Pushes.Add(body);
                return;
            }
            List<Session> sessions;
            lock (mSessions)
            {
                sessions = mSessions.FindAll(s => s != from && s.Player != null && s.Player.PlayerID == playerID && s.PushNow != null);
            }
            foreach (Session s in sessions)
            {
                s.PushNow(body);
            }
        }

        // A push: a Response marked as one, numbered on after the connection's last response.
        public Response Push(Session session, object body)
        {
            session.Number++;
            mLog("GameServer: push " + body.GetType().Name);
            Response response = NewResponse(-1, -1, 0, body, session.Number);
            ContractInfo.Get(typeof(Response)).Find(5).Set(response, true);
            return response;
        }

        // A campaign level's fight (BattleService plays its report on BATTLE, BATTLE_RESULT shows its result): the
        // player's troop (PTR$troops) of the fighters it sent, against the level's NPC troop of the troop level given
        // (NTR$normal_c_l, for a CLV$normal_c_l the same place in its numbering: its level, and NFI$soldier_1 on the front row,
        // 50 soldiers a point per troop level, as the item models give). One round: the first fighter charges
        // (SKI$charge) and the blow takes all soldiers of every defender; the attacker wins, losing none, with all
        // stars, when no defender is left. A battler's id is its form index * 10 + its camp (BattleUtils).
        private const int PLAYER_TROOPS_ITEM_ID = 1029000001;
        private const int FIRST_NPC_TROOP_ITEM_ID = 1028000001;
        private const int NPC_SOLDIER_ITEM_ID = 1026000001;
        private const int NPC_SOLDIERS_A_LEVEL = 50;
        private const int CHARGE_SKILL_ITEM_ID = 1024000001;
        private const int UNIT_HP = 10;
        // BattleResultPresenter: winCamp 1 is the attacker's win, mark is the stars + 1.
        private const int ATTACKER_WON = 1;
        private const int DEFENDER_WON = 0;

        private static BattleReportDTO CampaignBattle(PlayerRecord p, int levelItemID, int troopLevel, EmbattledDTO form)
        {
            BattleReportDTO dto = Blank.Of<BattleReportDTO>();
            dto.id = "campaign-" + p.PlayerID + "-" + levelItemID;
            dto.attackTroops = BattleTroops(PLAYER_TROOPS_ITEM_ID, Camp.ATTACK, p.Level, p.Name);
            foreach (FormIndexDTO point in form.indexes)
            {
                dto.attackTroops.battlers.Add(Battler(Camp.ATTACK, point.index, point.fighter, point.number));
            }
            dto.defendTroops = BattleTroops(FIRST_NPC_TROOP_ITEM_ID + troopLevel - 1, Camp.DEFEND, troopLevel, string.Empty);
            foreach (FormIndex index in new[] { FormIndex.INDEX_0_0, FormIndex.INDEX_0_1, FormIndex.INDEX_0_2 })
            {
                dto.defendTroops.battlers.Add(Battler(Camp.DEFEND, (int)index, NPC_SOLDIER_ITEM_ID, NPC_SOLDIERS_A_LEVEL * troopLevel));
            }
            dto.skills.Add(CHARGE_SKILL_ITEM_ID);

            dto.motions.Add(Motion(BattleMotionType.BATTLE_START));
            BattleMotionDTO round = Motion(BattleMotionType.ROUND_START);
            round.round = 1;
            dto.motions.Add(round);
            int lost = 0;
            if (dto.attackTroops.battlers.Count > 0)
            {
                BattlerDTO charger = dto.attackTroops.battlers[0];
                BattleMotionDTO action = Motion(BattleMotionType.ACTION_START);
                action.battler = charger.id;
                dto.motions.Add(action);
                BattleMotionDTO used = Motion(BattleMotionType.SKILL_USED);
                used.releaser = charger.id;
                used.skill = CHARGE_SKILL_ITEM_ID;
                foreach (BattlerDTO target in dto.defendTroops.battlers)
                {
                    used.targets.Add(target.id);
                }
                dto.motions.Add(used);
                foreach (BattlerDTO target in dto.defendTroops.battlers)
                {
                    BattleMotionDTO hurt = Motion(BattleMotionType.SKILL_HURT);
                    hurt.battler = target.id;
                    hurt.releaser = charger.id;
                    hurt.skill = CHARGE_SKILL_ITEM_ID;
                    hurt.hitType = (int)HitType.HIT;
                    hurt.harm = target.HP;
                    hurt.HP = 0;
                    dto.motions.Add(hurt);
                    lost += target.HP / UNIT_HP;
                }
                BattleMotionDTO end = Motion(BattleMotionType.ACTION_END);
                end.battler = charger.id;
                dto.motions.Add(end);
            }
            dto.motions.Add(Motion(BattleMotionType.ROUND_END));
            dto.motions.Add(Motion(BattleMotionType.BATTLE_END));

            int defenders = NPC_SOLDIERS_A_LEVEL * troopLevel * dto.defendTroops.battlers.Count;
            bool won = lost == defenders;
            dto.result.winCamp = won ? ATTACKER_WON : DEFENDER_WON;
            dto.result.mark = won ? CAMPAIGN_LEVEL_MAX_STAR + 1 : 1;
            foreach (BattlerDTO b in dto.attackTroops.battlers)
            {
                dto.result.attacker.number += b.HP / UNIT_HP;
            }
            dto.result.defender.number = defenders;
            dto.result.defender.lossNumber = lost;
            dto.result.awards = null;
            return dto;
        }

        private static BattleTroopsDTO BattleTroops(int itemID, Camp camp, int level, string name)
        {
            BattleTroopsDTO dto = Blank.Of<BattleTroopsDTO>();
            dto.itemID = itemID;
            dto.camp = (int)camp;
            dto.level = level;
            dto.name = name;
            return dto;
        }

        private static BattlerDTO Battler(Camp camp, int index, int fighterItemID, int number)
        {
            BattlerDTO dto = Blank.Of<BattlerDTO>();
            dto.id = index * 10 + (int)camp;
            dto.itemID = fighterItemID;
            dto.level = 1;
            dto.star = 1;
            dto.unitMaxHP = UNIT_HP;
            dto.maxHP = number * UNIT_HP;
            dto.HP = dto.maxHP;
            return dto;
        }

        private static BattleMotionDTO Motion(BattleMotionType type)
        {
            BattleMotionDTO dto = Blank.Of<BattleMotionDTO>();
            dto.type = (int)type;
            return dto;
        }

        // Goods (item models GOO$..., id 1055TTNNNN with TT the GoodsType) and the normal shop (SHOP_GOODS models SGO$...):
        // a new player has START_GOODS; the shop sells each of NORMAL_SHOP's goods (shop goods item id, goods item id,
        // price in gold, how many one player may buy) one at a time. A general card is used to get its general.
        private static readonly int[][] START_GOODS =
        {
            new[] { 1055000003, 1 }, // GOO$general_card_3
        };
        private static readonly int[][] NORMAL_SHOP =
        {
            new[] { 1117000001, 1055080001, 20, 99 }, // SGO$stren_stone: GOO$stren_stone
            new[] { 1117000002, 1055000003, 800, 1 }, // SGO$general_card_3: GOO$general_card_3
            new[] { 1117000004, 1055140001, 10, 999 }, new[] { 1117000005, 1055140002, 10, 999 }, // SGO$iron_1000, SGO$wood_1000
            new[] { 1117000006, 1055140003, 10, 999 }, new[] { 1117000007, 1055140004, 10, 999 }, // SGO$food_1000, SGO$silver_1000
            new[] { 1117000008, 1055150001, 5, 999 }, new[] { 1117000009, 1055160001, 100, 999 }, // SGO$speed_up_5m, SGO$city_protected_8h
            new[] { 1117000012, 1055060001, 10, 99 }, // SGO$pavise_weapon_1_chip: GOO$pavise_weapon_1_chip (Equips.cs composes it)
            new[] { 1117000013, 1055090001, 20, 999 }, // SGO$star_stone: GOO$star_stone (Equips.cs stars an equip for it)
            new[] { 1117000450, 1055030450, 10, 999 }, new[] { 1117000451, 1055050450, 10, 999 }, // SGO$general_exp_1, SGO$skill_exp_1 (Generals.cs)
        };
        // General card item id -> the general it gives (GEN$...).
        private static readonly Dictionary<int, int> GENERAL_CARDS = new Dictionary<int, int>
        {
            { 1055000003, 1089000003 }, // GOO$general_card_3: GEN$general_3
        };
        private const int GENERAL_CARD_LEVEL = 1;

        // The shops of the types asked for ("1,3"): the normal one with what the player may still buy, others empty.
        private static ShopListDTO ShopList(PlayerRecord p, string types)
        {
            ShopListDTO dto = Blank.Of<ShopListDTO>();
            foreach (string type in (types ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                ShopDTO shop = Blank.Of<ShopDTO>();
                shop.shopType = Convert.ToInt32(type);
                shop.everOpen = true;
                if (shop.shopType == (int)ShopType.NORMAL)
                {
                    foreach (int[] row in NORMAL_SHOP)
                    {
                        ShopGoodsDTO g = Blank.Of<ShopGoodsDTO>();
                        g.id = row[0];
                        g.itemID = row[0];
                        g.price = row[2];
                        g.discount = 1;
                        g.number = row[3] - Bought(p, row[0]);
                        shop.goodsList.Add(g);
                    }
                }
                dto.shopList.Add(shop);
            }
            return dto;
        }

        private static int Bought(PlayerRecord p, int shopGoodsID)
        {
            lock (p.ShopBought)
            {
                int n;
                return p.ShopBought.TryGetValue(shopGoodsID, out n) ? n : 0;
            }
        }

        // Buys num of a normal shop's goods for gold (the answer has no body); pushes the gold and the goods changed. A buy
        // past what the player may still buy, or without the gold, is refused with what it lacked.
        private static object BuyGoods(Session session, int shopType, long shopGoodsID, int num, ref int code)
        {
            PlayerRecord p = session.Player;
            int[] row = null;
            foreach (int[] r in NORMAL_SHOP)
            {
                if (r[0] == shopGoodsID)
                {
                    row = r;
                }
            }
            if (shopType != (int)ShopType.NORMAL || row == null || num <= 0)
            {
                code = BAD_REQUEST;
                return null;
            }
            long cost = (long)row[2] * num;
            if (Bought(p, row[0]) + num > row[3])
            {
                code = NOT_ENOUGH; // its text: ERRORCODE_4
                TryToDoFailDTO fail = CostFail(LocalAction.SHOP_BUY_GOODS, row[0], num);
                fail.demandType = (int)SGDemandType.SHOP_GOODS_NUMBER_GE;
                return fail;
            }
            if (p.Resources[(int)ResourcesType.GOLD] < cost)
            {
                code = NOT_ENOUGH;
                return CostFail(LocalAction.SHOP_BUY_GOODS, GOLD_ITEM_ID, cost);
            }
            lock (p.ShopBought)
            {
                p.ShopBought[row[0]] = Bought(p, row[0]) + num;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, -cost));
            session.Pushes.Add(AlterGoods(p, row[1], num, (int)LocalAction.SHOP_BUY_GOODS));
            return null;
        }

        // Uses num of the player's goods (the answer has no body): pushes the goods used up and what they gave.
        private static object UseGoods(Session session, int itemID, int num, ref int code)
        {
            PlayerRecord p = session.Player;
            int general;
            if (!GENERAL_CARDS.TryGetValue(itemID, out general) || num <= 0)
            {
                code = BAD_REQUEST;
                return null;
            }
            long have;
            lock (p.Goods)
            {
                p.Goods.TryGetValue(itemID, out have);
            }
            if (have < num)
            {
                code = NOT_ENOUGH;
                return null;
            }
            session.Pushes.Add(AlterGoods(p, itemID, -num, (int)LocalAction.GOODS_USE_NORMAL));
            lock (p.Generals)
            {
                if (!p.Generals.ContainsKey(general))
                {
                    p.Generals[general] = GENERAL_CARD_LEVEL;
                }
            }
            GeneralReceiveDTO receive = Blank.Of<GeneralReceiveDTO>();
            receive.action = (int)LocalAction.GOODS_USE_NORMAL;
            receive.general = GeneralDTO(p, general, GENERAL_CARD_LEVEL);
            session.Pushes.Add(receive);
            return null;
        }

        // A resource as the game data lists it.
        internal static ResourcesDTO ResourceDTO(int type, long number, long max)
        {
            ResourcesDTO r = Blank.Of<ResourcesDTO>();
            r.resType = type;
            r.number = number;
            r.maxNumber = max;
            return r;
        }

        internal static ResourcesAlterDTO AlterResource(PlayerRecord p, ResourcesType type, long alter)
        {
            ResourcesAlterDTO dto = Blank.Of<ResourcesAlterDTO>();
            lock (p.Resources)
            {
                p.Resources[(int)type] += alter;
                p.GoldConsumed -= type == ResourcesType.GOLD && alter < 0 ? alter : 0;
                dto.current = p.Resources[(int)type];
            }
            dto.resType = (int)type;
            dto.alter = alter;
            dto.maxNum = ResourceMax((int)type);
            if (type == ResourcesType.ENERGY)
            {
                dto.buyTimes = p.EnergyBuyTimes; // the client takes its buy times from each change
                dto.buyMaxTimes = ENERGY_BUY_MAX_TIMES;
            }
            return dto;
        }

        private static long ResourceMax(int type)
        {
            if (type == (int)ResourcesType.COLISEUM_CHALLENGE_TIMES)
            {
                return START_CHALLENGE_TIMES; // Arena.cs: the challenges a player is given
            }
            if (type == (int)ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES)
            {
                return LEGION_CAMPAIGN_CHALLENGE_TIMES; // a day's (LegionCampaign.cs)
            }
            if (type == (int)ResourcesType.EQUIP_EXPEDITION_TIMES)
            {
                return EXPEDITION_TIMES; // EquipCampaign.cs
            }
            return type == (int)ResourcesType.ENERGY ? MAX_ENERGY : START_RESOURCE_MAX;
        }

        private static GoodsAlterDTO AlterGoods(PlayerRecord p, int itemID, long alter, int action)
        {
            lock (p.Goods)
            {
                long have;
                p.Goods.TryGetValue(itemID, out have);
                if (have + alter > 0)
                {
                    p.Goods[itemID] = have + alter;
                }
                else
                {
                    p.Goods.Remove(itemID);
                }
            }
            GoodsAlterDTO dto = Blank.Of<GoodsAlterDTO>();
            dto.action = action;
            dto.itemID = itemID;
            dto.alterNum = Math.Abs(alter);
            dto.positive = alter > 0;
            return dto;
        }

        // Equips (item models EQU$...) and the arm stores (ARM$..., one a fighter category, in FighterCategory's order)
        // they are worn in, one of each EquipType: a new player has START_EQUIPS in its storage.
        private static readonly int[] START_EQUIPS = { 1057000001, 1057000002 }; // EQU$pavise_weapon_1, EQU$pavise_armor_1
        // EQUIP_TYPES[i] = (fighter category, equip type) of equip item id 1057000001 + i
        private static readonly int[][] EQUIP_TYPES =
        {
            new[] { (int)FighterCategory.PAVISE, (int)EquipType.WEAPON },
            new[] { (int)FighterCategory.PAVISE, (int)EquipType.ARMOR },
        };
        private const int FIRST_EQUIP_ITEM_ID = 1057000001;
        private const int FIRST_ARM_STORE_ITEM_ID = 1059000001;

        private static EquipDTO EquipDTO(long id, int itemID)
        {
            EquipDTO dto = Blank.Of<EquipDTO>();
            dto.id = id;
            dto.itemID = itemID;
            dto.starLevel = 1;
            return Valued(dto);
        }

        private static ArmStoreDTO ArmStoreDTO(PlayerRecord p, int armStore)
        {
            ArmStoreDTO dto = Blank.Of<ArmStoreDTO>();
            dto.itemID = armStore;
            dto.wornEquips.AddRange(p.WornEquips[armStore]);
            return dto;
        }

        // Puts an equip of the player on in its category's arm store, taking off the one of its type worn there (the
        // answer has no body); pushes the arm store as it now is.
        private static object PutOnEquip(Session session, long equipID, ref int code)
        {
            PlayerRecord p = session.Player;
            EquipPutOnDTO dto = Blank.Of<EquipPutOnDTO>();
            lock (p.Equips)
            {
                int itemID;
                if (!p.Equips.TryGetValue(equipID, out itemID))
                {
                    code = BAD_REQUEST;
                    return null;
                }
                int[] type = EQUIP_TYPES[itemID - FIRST_EQUIP_ITEM_ID];
                int armStore = FIRST_ARM_STORE_ITEM_ID + type[0];
                List<long> worn = ListOf(p.WornEquips, armStore);
                foreach (long other in worn.ToArray())
                {
                    if (other != equipID && EQUIP_TYPES[p.Equips[other] - FIRST_EQUIP_ITEM_ID][1] == type[1])
                    {
                        worn.Remove(other);
                        dto.takeOffID = other;
                    }
                }
                worn.Add(equipID);
                dto.equipID = equipID;
                dto.armStore = ArmStoreDTO(p, armStore);
            }
            session.Pushes.Add(dto);
            return null;
        }

        // Drawing equips from the equip treasure boxes (TBX$..._equip_treasure): once for a free draw, a goods
        // (GOO$equip_brand) or the box's gold, nine times for its nine-draw gold; each draw gives one of DRAWN_EQUIPS.
        private const int START_FREE_EQUIP_DRAWS = 1;
        private const int EQUIP_BRAND_ITEM_ID = 1055130001; // GOO$equip_brand
        private const int MORE_DRAWS = 9;
        private const int EQUIP_TREASURE_ACTION = 0; // no LocalAction names an equip draw
        private static readonly int[] DRAWN_EQUIPS = { 1057000001, 1057000002 };
        // EQUIP_BOXES[box type] = (free draws resource, gold for one draw, gold for nine)
        private static readonly int[][] EQUIP_BOXES =
        {
            new[] { (int)ResourcesType.NORMAL_EQUIP_TREASURE_FREE_TIMES, 20, 180 },
            new[] { (int)ResourcesType.HIGH_EQUIP_TREASURE_FREE_TIMES, 200, 1800 },
        };
        private static readonly Random sDraws = new Random();

        private static EquipTreasureAwardDTO OpenEquipTreasure(Session session, int boxType, int openType, ref int code)
        {
            PlayerRecord p = session.Player;
            if (boxType < 0 || boxType >= EQUIP_BOXES.Length || openType < 0 || openType > (int)OpenTreasureType.EQUIP_TREASURE_MORE_OPEN)
            {
                code = BAD_REQUEST;
                return null;
            }
            int[] box = EQUIP_BOXES[boxType];
            long have;
            switch ((OpenTreasureType)openType)
            {
                case OpenTreasureType.EQUIP_TREASURE_FREE_OPEN:
                    lock (p.Resources)
                    {
                        p.Resources.TryGetValue(box[0], out have);
                        p.Resources[box[0]] = have;
                    }
                    if (have < 1)
                    {
                        code = NOT_ENOUGH;
                        return null;
                    }
                    session.Pushes.Add(AlterResource(p, (ResourcesType)box[0], -1));
                    break;
                case OpenTreasureType.EQUIP_TREASURE_GOODS_OPEN:
                    lock (p.Goods)
                    {
                        p.Goods.TryGetValue(EQUIP_BRAND_ITEM_ID, out have);
                    }
                    if (have < 1)
                    {
                        code = NOT_ENOUGH;
                        return null;
                    }
                    session.Pushes.Add(AlterGoods(p, EQUIP_BRAND_ITEM_ID, -1, EQUIP_TREASURE_ACTION));
                    break;
                default:
                    long cost = openType == (int)OpenTreasureType.EQUIP_TREASURE_MORE_OPEN ? box[2] : box[1];
                    if (p.Resources[(int)ResourcesType.GOLD] < cost)
                    {
                        code = NOT_ENOUGH;
                        return null;
                    }
                    session.Pushes.Add(AlterResource(p, ResourcesType.GOLD, -cost));
                    break;
            }
            EquipTreasureAwardDTO dto = Blank.Of<EquipTreasureAwardDTO>();
            dto.boxInfo.boxType = boxType;
            EquipReceiveDTO receive = Blank.Of<EquipReceiveDTO>();
            receive.action = EQUIP_TREASURE_ACTION;
            int draws = openType == (int)OpenTreasureType.EQUIP_TREASURE_MORE_OPEN ? MORE_DRAWS : 1;
            lock (p.Equips)
            {
                for (int i = 0; i < draws; i++)
                {
                    int itemID = DRAWN_EQUIPS[sDraws.Next(DRAWN_EQUIPS.Length)];
                    long id = p.Equips.Count == 0 ? 1 : System.Linq.Enumerable.Max(p.Equips.Keys) + 1; // ids stay unique after decomposing
                    p.Equips[id] = itemID;
                    receive.equipList.equips.Add(EquipDTO(id, itemID));
                    AwardDTO award = Blank.Of<AwardDTO>();
                    award.itemID = itemID;
                    award.itemType = (int)SGItemType.EQUIP;
                    award.number = 1;
                    dto.awardList.Add(award);
                }
            }
            session.Pushes.Add(receive);
            return dto;
        }

        // Prestige (PRESTIGE_LEVEL models PRL$...): each award of an AwardExploitType uses one of the player's award
        // times and costs silver for prestige (AWARD_EXPLOITS[type] = silver, prestige).
        private const int START_AWARD_EXPLOIT_TIMES = 3;
        private static readonly int[][] AWARD_EXPLOITS =
        {
            new[] { 1000, 1000 }, // PRL$one
        };

        private static object AwardExploit(Session session, int type, ref int code)
        {
            PlayerRecord p = session.Player;
            if (type < 0 || type >= AWARD_EXPLOITS.Length)
            {
                code = BAD_REQUEST;
                return null;
            }
            if (p.Resources[(int)ResourcesType.OFFICE_AWARD_EXPLOIT_TIMES] < 1
                || p.Resources[(int)ResourcesType.SILVER] < AWARD_EXPLOITS[type][0])
            {
                code = NOT_ENOUGH;
                return null;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.OFFICE_AWARD_EXPLOIT_TIMES, -1));
            session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, -AWARD_EXPLOITS[type][0]));
            session.Pushes.Add(AlterResource(p, ResourcesType.PRESTIGE, AWARD_EXPLOITS[type][1]));
            return null;
        }

        // The academy's sciences (SCIENCE models SCI$..., item ids 1109000001 on) researched by its producer (SPR item id
        // BUI$academy names); researching level L + 1 takes SCIENCE_TIMES[i] * (L + 1) ms (their produceTimeFx).
        private const int ACADEMY_PRODUCER_ITEM_ID = 1111000001;
        private const int FIRST_SCIENCE_ITEM_ID = 1109000001;
        private static readonly long[] SCIENCE_TIMES = { 60000, 60000, 120000 };

        private static ScienceListDTO ScienceList(PlayerRecord p)
        {
            ScienceListDTO dto = Blank.Of<ScienceListDTO>();
            lock (p.Sciences)
            {
                for (int i = 0; i < SCIENCE_TIMES.Length; i++)
                {
                    int level;
                    p.Sciences.TryGetValue(FIRST_SCIENCE_ITEM_ID + i, out level);
                    ScienceDTO science = Blank.Of<ScienceDTO>();
                    science.itemID = FIRST_SCIENCE_ITEM_ID + i;
                    science.level = level;
                    science.produceTimeCost = SCIENCE_TIMES[i] * (level + 1);
                    dto.sciences.Add(science);
                }
            }
            return dto;
        }

        // Role skills (RSK$...): upgrading one to level L + 1 needs player level ROLE_SKILLS[i][0] + L and costs
        // ROLE_SKILLS[i][1] * (L + 1) silver (their ROLE_SKILL_UPGRADE plans); skill i has item id 1107000001 + i.
        private const int FIRST_ROLE_SKILL_ITEM_ID = 1107000001;
        private static readonly int[][] ROLE_SKILLS =
        {
            new[] { 1, 100 }, new[] { 1, 100 }, new[] { 5, 200 },
        };

        private static RoleSkillDTO UpgradeRoleSkill(Session session, int itemID, ref int code)
        {
            PlayerRecord p = session.Player;
            int i = itemID - FIRST_ROLE_SKILL_ITEM_ID;
            if (i < 0 || i >= ROLE_SKILLS.Length)
            {
                code = BAD_REQUEST;
                return null;
            }
            int level;
            lock (p.RoleSkills)
            {
                p.RoleSkills.TryGetValue(itemID, out level);
            }
            long cost = ROLE_SKILLS[i][1] * (level + 1);
            if (p.Level < ROLE_SKILLS[i][0] + level)
            {
                code = PLAYER_LEVEL_TOO_LOW;
                return null;
            }
            if (p.Resources[(int)ResourcesType.SILVER] < cost)
            {
                code = NOT_ENOUGH;
                return null;
            }
            session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, -cost));
            lock (p.RoleSkills)
            {
                p.RoleSkills[itemID] = level + 1;
            }
            RoleSkillDTO dto = Blank.Of<RoleSkillDTO>();
            dto.itemID = itemID;
            dto.level = level + 1;
            return dto;
        }

        // Heads (HEA$...): the normal ones are open to every player (VIP heads open with VIP levels, and a VIP 0 player has
        // none).
        private static readonly int[] OPEN_HEADS = { 1053000001, 1053000002 }; // HEA$head_1, HEA$head_2
        private static readonly int[] OPEN_HEAD_PENDANTS = { 1053000004 }; // HEA$pendant_1

        private static HeadListDTO HeadList()
        {
            HeadListDTO dto = Blank.Of<HeadListDTO>();
            dto.headList.AddRange(OPEN_HEADS);
            dto.headPendant.AddRange(OPEN_HEAD_PENDANTS);
            return dto;
        }

        // Shows an open head for the player (the answer has no body).
        private static object ChangeHead(PlayerRecord p, int headID, ref int code)
        {
            if (Array.IndexOf(OPEN_HEADS, headID) < 0)
            {
                code = BAD_REQUEST;
                return null;
            }
            p.Head = headID;
            return null;
        }

        // The campaign (CampaignState) and the fighters (the player's). A new player has passed the normal campaign's first chapter
        // with all its stars and opened the second at its first level, and holds energy for some fights, the general
        // GEN$general_1 and the soldiers SOL$pavise. A fight costs the level's energy (the CLV$ models' costResNum); a
        // won one passes the level (its stars kept at the best), opens the next level, or the next chapter at its
        // first level after a chapter's last, and awards silver; each change is pushed after the report.
        public const int NOT_ENOUGH_ENERGY = 50;
        public const int LEVEL_LOCKED = 51;
        // A recruit of a general the player has already, of no general model, or without the souls it costs.
        public const int NOT_RECRUITABLE = 52;
        private const int CAMPAIGN_CHAPTERS = 2;
        private const long START_ENERGY = 50;
        private const long MAX_ENERGY = 100;
        private const long ENERGY_A_FIGHT = 5;
        private const int FIRST_GENERAL_ITEM_ID = 1089000001;
        private const int GENERALS = 3;
        private const int GENERAL_EMPLOYED = 1; // GeneralState: 0 is UNEMPLOYED
        // A general's souls (GOO$general_soul_N, N as in GEN$general_N) and how many a recruit costs (the GEN$ models'
        // GENERAL_RECRUIT_NORMAL demand); a new player holds enough for the second general.
        private const int FIRST_GENERAL_SOUL_ITEM_ID = 1055000101;
        private const long RECRUIT_SOULS = 10;
        private const int START_SOLDIER_ITEM_ID = 1080000001;
        private const long START_SOLDIERS = 600;
        private const long SILVER_A_TROOP_LEVEL = 100;
        // The leadership's supply (the LEADER supplier, SGItemType.LEADER): the soldiers a form point of the battle form
        // (FOR$battle) takes at leadership level 1.
        private const long LEADER_SUPPLIER_ID = (long)SGItemType.LEADER;
        private const int BATTLE_FORM_ITEM_ID = 1021000002;
        private const int JOBS_FORM_ITEM_ID = 1021000003;   // FOR$jobs
        private const int MAIN_CITY_FORM_ITEM_ID = 1021000001;  // FOR$main_city
        private const int LEADERSHIP_TROOPS_NUM = 200;

        private readonly Dictionary<long, CampaignState> mCampaignStates = new Dictionary<long, CampaignState>();

        private CampaignState Campaign(PlayerRecord p)
        {
            lock (mCampaignStates)
            {
                CampaignState s;
                if (!mCampaignStates.TryGetValue(p.PlayerID, out s))
                {
                    s = new CampaignState();
                    for (int i = 0; i < CAMPAIGN_CHAPTER_LEVELS; i++)
                    {
                        s.LevelStates[FIRST_CAMPAIGN_LEVEL_ITEM_ID + i] = (int)GameLevelsState.PASS;
                        s.LevelStars[FIRST_CAMPAIGN_LEVEL_ITEM_ID + i] = CAMPAIGN_LEVEL_MAX_STAR;
                    }
                    s.LevelStates[FIRST_CAMPAIGN_LEVEL_ITEM_ID + CAMPAIGN_CHAPTER_LEVELS] = (int)GameLevelsState.NORMAL;
                    s.LevelStars[FIRST_CAMPAIGN_LEVEL_ITEM_ID + CAMPAIGN_CHAPTER_LEVELS] = 0;
                    mCampaignStates[p.PlayerID] = s;
                }
                return s;
            }
        }

        private GameDTO WithCampaign(GameDTO dto, PlayerRecord p)
        {
            CampaignState s = Campaign(p);
            lock (s)
            {
                CampaignDTO campaign = Blank.Of<CampaignDTO>();
                campaign.typeID = (int)CampaignType.NORMAL;
                for (int c = 0; c < CAMPAIGN_CHAPTERS; c++)
                {
                    CampaignChapterDTO chapter = CampaignChapter(s, FIRST_CAMPAIGN_CHAPTER_ITEM_ID + c);
                    if (chapter.levelsList.Count > 0)
                    {
                        campaign.chapterList.Add(chapter);
                    }
                }
                foreach (int level in s.LevelStates.Keys)
                {
                    campaign.topLevels = Math.Max(campaign.topLevels, level);
                }
                dto.campaignList.Add(campaign);
                lock (p.Generals)
                {
                    foreach (KeyValuePair<int, int> general in p.Generals)
                    {
                        dto.generals.Add(GeneralDTO(p, general.Key, general.Value));
                        dto.generals[dto.generals.Count - 1].star = GeneralStar(s, general.Key);
                    }
                }
                CapacityItemDTO leader = Blank.Of<CapacityItemDTO>();
                leader.id = LEADER_SUPPLIER_ID;
                CapacityDTO troops = Blank.Of<CapacityDTO>();
                troops.capacity = (int)Assets.Src.Core.Framework.Domain.CapacityType.TROOPS_NUM;
                troops.value = LEADERSHIP_TROOPS_NUM;
                leader.capacities.Add(troops);
                CapacityDTO march = Blank.Of<CapacityDTO>();
                march.capacity = (int)Assets.Src.Core.Framework.Domain.CapacityType.MARCH_SPEED;
                march.value = World.MARCH_SPEED;
                leader.capacities.Add(march);
                dto.capacityItems.Add(leader);
                // the forms kept so far, and the player's forms (Campaign.cs), are supplied by the leadership
                AddSuppliedForms(dto);
                AddEnergyBuys(p, dto);
                AddEquipCampaign(s, dto);
                dto.vipDTO.level = Awards(p).VipLevel;
                foreach (FormDTO form in dto.formOwner.forms)
                {
                    if (!form.suppliers.Contains(LEADER_SUPPLIER_ID))
                    {
                        form.suppliers.Add(LEADER_SUPPLIER_ID);
                    }
                }
                foreach (KeyValuePair<int, long> soldier in p.Soldiers)
                {
                    dto.soldierList.soldiers.Add(Soldier(soldier.Key, soldier.Value));
                }
            }
            return dto;
        }

        // A chapter with the levels the player has opened (none when it is not open yet).
        private static CampaignChapterDTO CampaignChapter(CampaignState s, int chapterItemID)
        {
            CampaignChapterDTO chapter = Blank.Of<CampaignChapterDTO>();
            chapter.itemID = chapterItemID;
            int first = FIRST_CAMPAIGN_LEVEL_ITEM_ID + (chapterItemID - FIRST_CAMPAIGN_CHAPTER_ITEM_ID) * CAMPAIGN_CHAPTER_LEVELS;
            for (int level = first; level < first + CAMPAIGN_CHAPTER_LEVELS; level++)
            {
                if (s.LevelStates.ContainsKey(level))
                {
                    CampaignLevelsDTO l = CampaignLevel(s, level);
                    chapter.totalStar += l.star;
                    chapter.levelsList.Add(l);
                }
            }
            AddBoxes(s, chapter);
            return chapter;
        }

        private static CampaignLevelsDTO CampaignLevel(CampaignState s, int levelItemID)
        {
            CampaignLevelsDTO l = Blank.Of<CampaignLevelsDTO>();
            l.itemID = levelItemID;
            l.state = s.LevelStates[levelItemID];
            l.star = s.LevelStars[levelItemID];
            return l;
        }

        // A fight of an opened level with the energy it costs: the report, then the pushes of what it changed.
        private object CampaignFight(Session session, int levelItemID, EmbattledDTO form, ref int code)
        {
            CampaignState s = Campaign(session.Player);
            lock (s)
            {
                if (!s.LevelStates.ContainsKey(levelItemID))
                {
                    code = LEVEL_LOCKED;
                    return null;
                }
                if (session.Player.Resources[(int)ResourcesType.ENERGY] < ENERGY_A_FIGHT)
                {
                    code = NOT_ENOUGH_ENERGY;
                    return null;
                }
                BattleReportDTO report = CampaignBattle(session.Player, levelItemID, levelItemID - FIRST_CAMPAIGN_LEVEL_ITEM_ID + 1, form);
                session.Pushes.Add(AlterResource(session.Player, ResourcesType.ENERGY, -ENERGY_A_FIGHT));
                if (report.result.winCamp != ATTACKER_WON)
                {
                    return report;
                }
                s.LevelStates[levelItemID] = (int)GameLevelsState.PASS;
                s.LevelStars[levelItemID] = Math.Max(s.LevelStars[levelItemID], report.result.mark - 1);
                session.Pushes.Add(CampaignLevel(s, levelItemID));
                int next = levelItemID + 1;
                int chapterIndex = (next - FIRST_CAMPAIGN_LEVEL_ITEM_ID) / CAMPAIGN_CHAPTER_LEVELS;
                if (!s.LevelStates.ContainsKey(next) && chapterIndex < CAMPAIGN_CHAPTERS)
                {
                    s.LevelStates[next] = (int)GameLevelsState.NORMAL;
                    s.LevelStars[next] = 0;
                    bool newChapter = (next - FIRST_CAMPAIGN_LEVEL_ITEM_ID) % CAMPAIGN_CHAPTER_LEVELS == 0;
                    session.Pushes.Add(newChapter
                        ? (object)CampaignChapter(s, FIRST_CAMPAIGN_CHAPTER_ITEM_ID + chapterIndex)
                        : CampaignLevel(s, next));
                }
                report.result.awards = Blank.Of<AwardListDTO>();
                report.result.awards.awardList.Add(GainResource(session, ResourcesType.SILVER, SILVER_A_TROOP_LEVEL * report.defendTroops.level));
                return report;
            }
        }

        // A resource award, added to what the player holds and pushed.
        private static readonly Dictionary<ResourcesType, int> RESOURCE_ITEM_IDS = new Dictionary<ResourcesType, int>
        {
            { ResourcesType.SILVER, 1104000065 }, // RES$silver
            { ResourcesType.IRON, 1104000062 }, { ResourcesType.WOOD, 1104000063 }, { ResourcesType.FOOD, 1104000064 },
            { ResourcesType.SYCEE, 1104000071 }, // what a task's refusal names (Tasks.cs)
        };

        private static AwardDTO GainResource(Session session, ResourcesType type, long number)
        {
            session.Pushes.Add(AlterResource(session.Player, type, number));
            AwardDTO award = Blank.Of<AwardDTO>();
            award.itemID = RESOURCE_ITEM_IDS[type];
            award.itemType = (int)SGItemType.RESOURCES;
            award.number = number;
            return award;
        }

        // Recruits a general the player has not (GEN$ models) for its souls: pushes the souls spent and the general.
        private object Recruit(Session session, int generalItemID, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (p.Generals)
            {
                int soul = FIRST_GENERAL_SOUL_ITEM_ID + generalItemID - FIRST_GENERAL_ITEM_ID;
                long souls;
                lock (p.Goods)
                {
                    p.Goods.TryGetValue(soul, out souls);
                }
                if (p.Generals.ContainsKey(generalItemID) || generalItemID < FIRST_GENERAL_ITEM_ID
                    || generalItemID >= FIRST_GENERAL_ITEM_ID + GENERALS || souls < RECRUIT_SOULS)
                {
                    code = NOT_RECRUITABLE;
                    return null;
                }
                session.Pushes.Add(AlterGoods(p, soul, -RECRUIT_SOULS,
                    (int)Assets.Src.Core.Framework.Domain.LocalAction.GENERAL_RECRUIT_NORMAL));
                p.Generals[generalItemID] = 1;
                GeneralReceiveDTO received = Blank.Of<GeneralReceiveDTO>();
                received.action = (int)Assets.Src.Core.Framework.Domain.LocalAction.GENERAL_RECRUIT_NORMAL;
                received.general = GeneralDTO(p, generalItemID, 1);
                session.Pushes.Add(received);
                return null;
            }
        }

        // A Response as the client reads it, its fields set through ProtoEx's own view of the contract (by tag).
        private static Response NewResponse(int id, int protocol, int code, object body, int number)
        {
            Response response = new Response();
            ContractInfo info = ContractInfo.Get(typeof(Response));
            info.Find(1).Set(response, id);
            info.Find(2).Set(response, protocol);
            info.Find(3).Set(response, code);
            info.Find(4).Set(response, body);
            info.Find(5).Set(response, false);
            info.Find(6).Set(response, number);
            return response;
        }

        // "100001 PlayerRemoteService.P_Login(a, b, 0, c)" for the log.
        private static string Describe(Request request)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(request.Protocol).Append(' ').Append(Name(request.Protocol)).Append('(');
            if (request.ParamList != null)
            {
                for (int i = 0; i < request.ParamList.Count; i++)
                {
                    sb.Append(i == 0 ? "" : ", ").Append(request.ParamList[i]);
                }
            }
            return sb.Append(')').ToString();
        }

        // The name of a protocol: its P_ constant in the client's remote services.
        public static string Name(int protocol)
        {
            lock (BodyTypes)
            {
                if (sNames == null)
                {
                    sNames = new Dictionary<int, string>();
                    foreach (Type t in typeof(RemoteService).Assembly.GetTypes())
                    {
                        if (!t.IsSubclassOf(typeof(RemoteService)))
                        {
                            continue;
                        }
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                        {
                            if (f.IsLiteral && f.FieldType == typeof(int) && f.Name.StartsWith("P_"))
                            {
                                sNames[(int)f.GetRawConstantValue()] = t.Name + "." + f.Name;
                            }
                        }
                    }
                }
                string name;
                return sNames.TryGetValue(protocol, out name) ? name : "?";
            }
        }
    }
}
