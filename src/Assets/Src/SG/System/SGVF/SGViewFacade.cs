/*
 * Routes every screen request in the game through one object. Each screen has a string key, and
 * each Open method passes its key and any arguments to the injected view service's OpenView,
 * returning that call's int unchanged. Most methods only forward. A few first read game state from
 * other injected services (activities, campaign chapters, energy, legion membership, chat
 * channels, confirm-box settings, the current player). They use it either to choose the arguments
 * or, when a check fails, to show a floating prompt and return 0, or -1 for capital war. The
 * upgrade effect alone runs as a job and keeps a timestamp between calls.
 */
using Assets.Src.Core;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MActivity;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.M.MChat;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Float.Domain;
using Assets.Src.SG.M.MCommon.PlayerInfo;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.M.MEscort;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MGrandCouncil;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using Assets.Src.SG.M.MGuide.Domain;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MLegionTech.Domain;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MRoleSkill.Domain;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Common.Stream;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  窗体显示隐藏外观模式
/// </summary>
class SGViewFacade
{
    #region 窗体

    //------------>活动邮报界面Key
    public readonly static string ACTIVITY = "ACTIVITY";
    /// <summary>
    /// Keys declared static readonly instead of const are fields read at run time, so unlike the
    /// const keys they cannot appear in switch case labels or attribute arguments; as OpenView
    /// arguments both kinds behave the same.
    /// </summary>
    public readonly static string ACTIVITY_PERIOD = "ACTIVITY_PERIOD";
    public readonly static string ACTIVITY_POP_RANK = "ACTIVITY_POP_RANK";

    //------------>聚财界面
    public const string ACADEME = "ACADEME";

    //------------>聚财-科技提示界面
    public const string ACADEME_TECHNOLOGY_INFO = "ACADEME_TECHNOLOGY_INFO";

    /// <summary>
    /// Read by the parameterless OpenActivity and OpenActivityPeriod, which take the Type of the
    /// first model in the service's lists to choose which activity the view opens on.
    /// </summary>
    [Inject(false)]
    ActivityService mActivityService;

    //------------>运营活动
    public const string OSACTIVITY = "OSACTIVITY";

    //------------>运营活动-宝箱奖励
    public const string OSACTIVITY_BOX_AWARD = "OSACTIVITY_BOX_AWARD";

    //------------>运营活动-富甲七天详细信息
    public const string OSA_DAY_SEVEN_DETAIL = "OSA_DAY_SEVEN_DETAIL";

    //------------>运营活动-排行
    public readonly static string OSRANK = "OSRANK";


    //------------>士官转盘奖励界面
    public readonly static string SOLDIER_DIAL_REWARD = "SOLDIER_DIAL_REWARD";


    //------------>兵营界面
    public const string BARRACKS = "BARRACKS";

    //------------>兵营单位生产界面
    public const string BARRACKS_PRODUCE = "BARRACKS_PRODUCE";

    //------------>兵种信息
    public const string BARRACKS_SOLDIER_INFO = "BARRACKS_SOLDIER_INFO";

    //------------>战场界面
    public const string BATTLE = "BATTLE";

    //------------>战斗结果界面
    public const string BATTLE_RESULT = "BATTLE_RESULT";


    //------------>战场加载界面
    public const string BATTLE_LOADING = "BATTLE_LOADING";

    //------------>城建信息
    public const string BUILDING_INFO = "BUILDING_INFO";

    //------------>城建维修
    public const string BUILDING_UPGRADE = "BUILDING_UPGRADE";

    //------------>主战役界面
    public const string CAMPAIGN = "CAMPAIGN";

    /// <summary>
    /// Decides, in OpenCampaign and OpenCampaignMap, whether the chapter list is skipped and which
    /// chapter the map opens on.
    /// </summary>
    [Inject(false)]
    CampaignService mCampaignService;

    //------------>主战役关卡挑战界面
    public const string CAMPAIGN_MAP_CHALLENGE = "CAMPAIGN_MAP_CHALLENGE";

    //------------>主战役挂机界面
    public const string CAMPAIGN_HANG_UP = "CAMPAIGN_HANG_UP";

    /// <summary>
    /// Used by OpenCampaignMap to turn a chapter's alias into an item ID and by
    /// OpenEquipCampaignMap to list every campaign chapter model.
    /// </summary>
    [Inject(false)]
    ItemService mItemService;

    /// <summary>
    /// Supplies both the open check and the entry data, open level and name, that
    /// OpenEquipCampaignMap shows when the equipment campaign is still locked.
    /// </summary>
    [Inject(false)]
    GrandCouncilService mGCS;

    //------------>主战役地图界面
    public const string CAMPAIGN_MAP = "CAMPAIGN_MAP";

    //------------>主战役奖励界面
    public const string CAMPAIGN_REWARD = "CAMPAIGN_REWARD";

    /// <summary>
    /// Read only by OpenCapitalWar; OpenLegionChat reads legion state through mLegionService, a
    /// second injected field of the same type.
    /// </summary>
    [Inject(false)]
    LegionService mLS;

    /// <summary>
    /// Shows the not-in-legion float in OpenCapitalWar; the other prompts in this class go through
    /// OpenPrompt and mFloatService.
    /// </summary>
    [Inject(false)]
    FloatService mFS;

    //------------>攻城略地
    public const string CAPITAL_WAR = "CAPITAL_WAR";

    //------------>攻城略地-城市信息
    public const string CAPITAL_WAR_INFO = "CAPITAL_WAR_INFO";

    // 攻城略地-城市备战
    public const string CAPITAL_WAR_READY = "CAPITAL_WAR_READY";

    /// <summary>
    /// Checked by OpenLegionChat before the chat view opens on the legion channel.
    /// </summary>
    [Inject(false)]
    LegionService mLegionService;

    /// <summary>
    /// OpenChat asks it which channels are open and which have new messages to pick the starting
    /// channel.
    /// </summary>
    [Inject(false)]
    ChatService mChatService;

    //------------>聊天界面
    public const string CHAT = "CHAT";

    //------------>护盾
    public const string SHIELD = "SHIELD";

    //------------>竞技场
    public readonly static string COLISEUM = "COLISEUM";
    /// <summary>
    /// Coliseum keys; COLISEUM_REPORT is not opened by a method of its own but chosen by
    /// OpenReportMail for coliseum reports.
    /// </summary>
    public readonly static string COLISEUM_REWARD = "COLISEUM_REWARD";
    public readonly static string COLISEUM_SHOP = "COLISEUM_SHOP";
    public readonly static string COLISEUM_RECORD = "COLISEUM_RECORD";
    public readonly static string COLISEUM_REPORT = "COLISEUM_REPORT";

    /// <summary>
    /// OpenNormalConfirmBox asks it whether a confirm box of a given ConfirmBoxNotPromptType should
    /// be skipped.
    /// </summary>
    [Inject(false)]
    CommonService mCommonService;

    //------------>较大弹出框界面
    public const string NORMAL_CONFIRM_BOX = "NORMAL_CONFIRM_BOX";

    //------------>描述界面
    public const string COMMON_DESC = "COMMON_DESC";

    /// <summary>
    /// Gives OpenCampaignHangUp its energy check and the two OpenResCostPopUp overloads their
    /// resource display names.
    /// </summary>
    [Inject(false)]
    ResourcesService mResService;

    /// <summary>
    /// OpenCommonPlayerInfo uses the current player to tell whether the requested ID is the
    /// player's own.
    /// </summary>
    [Inject(false)]
    PlayerService mPlayerService;

    /// <summary>
    /// The job started by OpenPlayerUpgradeEffect subscribes to its onResultClosed event to hold
    /// the effect back until a battle result closes.
    /// </summary>
    [Inject(false)]
    BattleEventGroup mBattleEG;

    [Inject(false)]
    VipService mVS;

    /// <summary>
    /// Backs OpenPrompt, the float used by most guard failures in this class.
    /// </summary>
    [Inject(false)]
    FloatService mFloatService;

    //------------>加速窗体
    public const string SPEED_UP = "SPEED_UP";

    //------------>角色信息界面
    public const string COMMON_PLAYER_INFO = "COMMON_PLAYER_INFO";

    //------------>显示更多背包物品界面
    public const string MORE_GOODS_USED = "MORE_GOODS_USED";

    //------------>浮动窗体
    public const string FLOAT = "FLOAT";

    //------------>掠夺战报
    public const string ROB_BATTLE_REPORT = "ROB_BATTLE_REPORT";

    //------------>侦查战报
    public const string DETECT_REPORT = "DETECT_REPORT";

    //------------>玩家升级特效
    public const string PLAYER_UPGRADE_EFFECT = "PLAYER_UPGRADE_EFFECT";

    //------------>玩家升级特效关闭时间
    long lastUpgradeEffectTime;

    //------------>道具提示
    public const string COMMON_TIPS = "COMMON_TIPS";

    //------------>sa描述
    public const string COMMON_SA_DESC = "COMMON_SA_DESC";

    //------------->公共的操作引导界面
    public const string COMMON_OPERATION_PROMPT = "COMMON_OPERATION_PROMPT";

    //------------>系统公告界面
    public const string SYSTEM_NOTICE = "SYSTEM_NOTICE";

    //------------>对阵战斗
    public const string OTHER_FORM = "OTHER_FORM";

    //------------>游戏公告橙色大字
    public const string GAME_NOTICE = "GAME_NOTICE";

    //获得武将奖励界面
    public const string GAIN_GENERAL = "GAIN_GENERAL";

    /// <summary>
    /// Opened with no arguments by OpenCommonLock.
    /// </summary>
    public const string COMMON_LOCK="COMMON_LOCK";

    //角色名称
    public readonly static string CREATE_ROLE = "CREATE_ROLE";

    //角色改名
    public readonly static string PLAYER_RENAME = "PLAYER_RENAME";

    //每日登录
    public const string DAILY_LOGIN = "DAILY_LOGIN";

    //------------>装备抽屉
    public const string DRAW_EQUIP = "DRAW_EQUIP";

    //-----------> 抽屉奖励界面
    public const string DRAW_EQUIP_REWARD = "DRAW_EQUIP_REWARD";

    //------------>装备
    public const string EQUIP = "EQUIP";

    //------------>装备仓库
    public const string EQUIP_STORAGE = "EQUIP_STORAGE";

    //------------>装备查看信息
    public const string EQUIP_CHECKD_INFO = "EQUIP_CHECKD_INFO";

    //------------>建材查看信息
    public const string CHIP_CHECKD_INFO = "CHIP_CHECKD_INFO";

    //------------>装备分解
    public const string EQUIP_DECOMPOSE = "EQUIP_DECOMPOSE";

    //------------>装备强化
    public const string EQUIP_IMPROVE = "EQUIP_IMPROVE";

    //------------>装备分解信息
    public const string EQUIP_DECOMPOSE_INFO = "EQUIP_DECOMPOSE_INFO";

    //------------>装备获得信息
    public const string EQUIP_GAIN_INFO = "EQUIP_GAIN_INFO";

    [Inject(false)]
    EscortService mEscortService;

    //------------>押镖
    public readonly static string ESCORT = "ESCORT";
    /// <summary>
    /// Escort sub-screen keys, each opened by the matching OpenEscort method; of these, only
    /// ESCORT_ROB and ESCORT_GAIN_RECORD carry arguments.
    /// </summary>
    public readonly static string ESCORT_SELECT_CAR = "ESCORT_SELECT_CAR";
    public readonly static string ESCORT_ROB = "ESCORT_ROB";
    public readonly static string ESCORT_SELECT_HELP = "ESCORT_SELECT_HELP";
    public readonly static string ESCORT_SET_HELP = "ESCORT_SET_HELP";
    public readonly static string ESCORT_GAIN_RECORD = "ESCORT_GAIN_RECORD";

    //------------>好友
    public const string FRIEND = "FRIEND";

    //------------>获取
    public const string GAIN = "GAIN";

    //开发者登入界面
    public const string DEV_GAME_ENTRY = "DEV_GAME_ENTRY";

    //加载界面
    public const string LOADING = "LOADING";

    //PF TOKEN界面
    public const string PFTOKEN = "PFTOKEN";

    //进入游戏界面
    public const string GAME_ENTRY = "GAME_ENTRY";

    //选择服务器
    public const string SELECT_SERVER = "SELECT_SERVER";

    //资源更新
    public const string RES_UPDATE = "RES_UPDATE";

    //武将
    public const string GENERAL = "GENERAL";

    //武将升级与觉醒
    public const string GENERAL_PROMOTE = "GENERAL_PROMOTE";

    //武将 碎片转换界面
    public const string GENERAL_CHIP = "GENERAL_CHIP";

    //碎片抽取界面
    public const string GENERAL_BOX = "GENERAL_BOX";

    //------------>内政
    public const string GRAND_COUNCIL = "GRAND_COUNCIL";

    //------------>集团战
    public const string GROUP_WAR = "GROUP_WAR";

    //新手引导黑屏
    public const string GUIDE_BLACK_CURTAIN = "GUIDE_BLACK_CURTAIN";

    //新手引导-聚焦
    public const string GUIDE_FOCUS = "GUIDE_FOCUS";

    //顶级确认框
    public const string TOP_CONFIRM = "TOP_CONFIRM";

    //新手引导助手
    public const string GUIDE_ASSISTANT = "GUIDE_ASSISTANT";

    //------------>新手引导跳转界面
    public const string GUIDE_SKIP = "GUIDE_SKIP";

    //活跃度界面
    public readonly static string HELP = "HELP";

    //助手窗体
    public readonly static string ASSISTANT = "ASSISTANT";

    //------------>首页
    public const string HOME = "HOME";

    //------------>军团创建
    public const string LEGION_CREATE = "LEGION_CREATE";

    //------------>军团检查
    public const string LEGION_CHECK = "LEGION_CHECK";

    //------------>军团
    public const string LEGION = "LEGION";

    //军团成员检查
    public const string LEGION_MEMBER_CHECK = "LEGION_MEMBER_CHECK";

    //军团解散
    public const string LEGION_DIMISS = "LEGION_DIMISS";

    //军团设置
    public const string LEGION_SETTING = "LEGION_SETTING";

    //------------>军团商店
    public const string LEGION_SHOP = "LEGION_SHOP";

    //军团编制
    public const string LEGION_ARRANGE = "LEGION_ARRANGE";

    //------------>军团简介
    public const string LEGION_INTRODUCTION = "LEGION_INTRODUCTION";

    //军团战役
    public const string LEGION_CAMPAIGN = "LEGION_CAMPAIGN";

    //------------>军团科技界面
    public const string LEGION_TECH = "LEGION_TECH";

    //------------>军团科技信息界面
    public const string LEGION_TECH_INFO = "LEGION_TECH_INFO";

    //------------>军团福利
    public const string LEGION_WELFARE = "LEGION_WELFARE";

    //------------>军团福利日常福利
    public const string DAILY_WELFARE_INFO = "DAILY_WELFARE_INFO";

    //------------>战利品分配
    public const string BATTLE_WELFARE_ALLOCATION = "BATTLE_WELFARE_ALLOCATION";

    //------------>军团活跃值排行榜
    public const string LEGION_ACTIVE_RANK = "LEGION_ACTIVE_RANK";


    //------------>制造
    public const string MANUFATURE = "MANUFATURE";

    //------------>装备制造生产界面
    public const string MANUFATURE_PRODUCE = "MANUFATURE_PRODUCE";


    //------------>任务
    public const string MISSION = "MISSION";

    //------------>任务提示
    public const string MISSION_TIP = "MISSION_TIP";

    //------------>发放日常任务的奖励界面
    public const string DAILY_PRO_MISSION_AWARD = "DAILY_PRO_MISSION_AWARD";

    //------------成就任务界面
    public const string ACH_AWARD_MISSION = "ACH_AWARD_MISSION";

    //------------>新手礼包
    public const string NOVICEPACKS = "NOVICEPACKS";

    //------------>系统设置
    public const string OPTIONS = "OPTIONS";

    //------------>游戏设置
    public const string GAME_SETTINGS = "GAME_SETTINGS";

    //------------>头像设置
    public const string HEAD_SETTINGS = "HEAD_SETTINGS";

    //------------>客服联系
    public const string CONTACT = "CONTACT";

    //兑换礼品卡
    public const string USE_GIFT_CARD = "USE_GIFT_CARD";

    //------------>背包
    public const string PACKAGES = "PACKAGES";

    //------------>背包物品使用
    public const string GOODS_USED = "GOODS_USED";

    //------------>校场
    public const string PARADE_GROUND = "PARADE_GROUND";

    //------------>充值
    public const string PAY_PLAN = "PAY_PLAN";

    //------------>历史充值返利
    public const string PAID_BACK = "PAID_BACK";

    //------------>角色信息
    public const string PLAYER_INFO = "PLAYER_INFO";

    //------------>角色繁荣度
    public const string PROSPERITY_INFO = "PROSPERITY_INFO";

    //------------>角色声望信息界面
    public const string PRESTIGE_INFO = "PRESTIGE_INFO";

    //角色繁荣度统计提示界面
    public const string PEAKEDNESS_DATA_TIP = "PEAKEDNESS_DATA_TIP";

    //------------>角色战力提升界面
    public const string POWER = "POWER";

    //------------>主角升级效果界面
    public const string PLAYER_UPGRADE_CONTENT = "PLAYER_UPGRADE_CONTENT";

    //------------>排行榜
    public const string RANK = "RANK";

    //------------>将领技能信息
    public const string ROLE_SKILL = "ROLE_SKILL";

    //------------>商店
    public const string SHOP = "SHOP";

    //------------>商店购买
    public const string SHOP_GOODS_BUY = "SHOP_GOODS_BUY";

    //------------>在线奖励界面
    public const string TIME_AWARD = "TIME_AWARD";

    //------------>宝箱
    public const string TREASURE = "TREASURE";

    //------------>兵团
    public const string TROOP = "TROOP";

    //兵团 - 无动画版
    public const string TROOP_NO_ANIME = "TROOP_NO_ANIME";

    //兵团 - 士兵选择
    public const string TROOP_SOLIDER_SELECT = "TROOP_SOLIDER_SELECT";

    //兵团 - 详细信息
    public const string TROOP_DETAILS = "TROOP_DETAILS";

    //------------>VIP
    public const string VIP = "VIP";

    //------------>首次充值界面
    public const string FIRST_CHARGE = "FIRST_CHARGE";

    // 仓库保护
    public const string WAREHOUSE_RESERVE = "WAREHOUSE_RESERVE";

    // 仓库资源提示
    public const string WAREHOUSE_RESOURCE_TIP = "WAREHOUSE_RESOURCE_TIP";

    //------------>世界
    public const string WORLD = "WORLD";

    //------------>资源产生点
    public const string MINE_INFO = "MINE_INFO";

    //------------>标记点
    public const string MARK_INFO = "MARK_INFO";

    //------------>城市据点
    public const string CITY_STATION = "CITY_STATION";

    //------------>被抢夺界面
    public const string BE_ROBBED = "BE_ROBBED";

    //------------>都城
    public const string CAPITAL = "CAPITAL";

    //------------>都城据点列表界面
    public const string CAPITAL_STATION_LIST = "CAPITAL_STATION_LIST";

    //都城-委派进攻列表
    public const string CAPITAL_ATTACK_LIST = "CAPITAL_ATTACK_LIST";

    //都城-被攻击列表
    public const string CAPITAL_ATTACKED = "CAPITAL_ATTACKED";

    //繁星陨灭信息
    public const string RUINER_INFO = "RUINER_INFO";

    #endregion

    //------------>聚财界面
    public int OpenAcademe(Building building)
    {
        // Opens on tab index 0; OpenAcademeTechTab differs only in passing tab 1.
        return OpenAcademe(building, 0);
    }

    public int OpenAcademeTechTab(Building building)
    {
        return OpenAcademe(building, 1);
    }

    public int OpenAcademe(Building building, int tabIndex)
    {
        // Both one-argument overloads end here; the building and tab index reach the view in that
        // order.
        return mViewService.OpenView(ACADEME, building, tabIndex);
    }

    public int OpenAcademeTechnology(int technologyItemID)
    {
        // Only the technology's item ID is passed, with no building.
        return mViewService.OpenView(ACADEME_TECHNOLOGY_INFO, technologyItemID);
    }

    public int OpenOSActivity(int selectIndex = 0)
    {
        // selectIndex defaults to 0 when the caller gives none.
        return mViewService.OpenView(OSACTIVITY,selectIndex);
    }

    public int OpenOSABoxAward(LogionGoalMissionModel model)
    {
        return mViewService.OpenView(OSACTIVITY_BOX_AWARD, model);
    }

    public int OpenOSADaySevenDetail()
    {
        return mViewService.OpenView(OSA_DAY_SEVEN_DETAIL);
    }

    public int OpenActivity()
    {
        // The activity to show comes from the service's view-model list: the first model's Type,
        // so the list order decides which activity opens by default.
        var list = mActivityService.ActivityViewModelList;

        if (list.IsNotBlank())
        {
            // Forwards to the typed overload below, so both entry points open the same ACTIVITY
            // view.
            return OpenActivity(list[0].Type);
        }
        else
        {
            // With no models no view opens; the 0 return tells the caller nothing was shown.
            Error("没有可用活动模型");
            return 0;
        }
    }

    public int OpenActivity(SGActivityType type)
    {
        return mViewService.OpenView(ACTIVITY, type);
    }

    public int OpenActivityPeriod(SGActivityType type)
    {
        return mViewService.OpenView(ACTIVITY_PERIOD, type);
    }

    public int OpenActivityPeriod()
    {
        // Same pattern as OpenActivity but for the period list and the ACTIVITY_PERIOD key: first
        // model's Type, or 0 with no view when the list is blank.
        var list = mActivityService.PeriodActivityModelList;

        if (list.IsNotBlank())
        {
            return OpenActivityPeriod(list[0].Type);
        }
        else
        {
            Error("没有可用限时活动模型");
            return 0;
        }
    }

    void Error(string str)
    {
    }

    #region 添加活动排行榜
    public int OpenActivityPopRank(SGRankType type)
    {
        // The rank type is the pop-up's only argument and selects which ranking it shows.
        return mViewService.OpenView(ACTIVITY_POP_RANK, type);
    }

    public int OpenOSRank()
    {
        return mViewService.OpenView(OSRANK);
    }
    #endregion


    public int OpenSoldierDialReward()
    {
        return mViewService.OpenView(SOLDIER_DIAL_REWARD);
    }

    public int OpenBarracks(Building building, int tabSelectedIndex = 0)
    {
        // tabSelectedIndex defaults to 0; OpenBarracksProduceTab reuses this method with 1.
        return mViewService.OpenView(BARRACKS, building, tabSelectedIndex);
    }

    public int OpenBarracksProduceTab(Building building)
    {
        return OpenBarracks(building, 1);
    }

    public int OpenBarracksProduce(int producerItemID, int productItemID, ActionResult result, bool isTransform = false)
    {
        // Arguments reach the view in the order producer ID, product ID, action result, transform
        // flag; isTransform defaults to false.
        return mViewService.OpenView(BARRACKS_PRODUCE, producerItemID, productItemID, result, isTransform);
    }

    public int OpenBarracksSoldierInfo(int itemID)
    {
        return mViewService.OpenView(BARRACKS_SOLDIER_INFO, itemID);
    }

    public int OpenBattle(BattleReportDTO dto, bool replay = false)
    {
        // replay defaults to false; live and replayed battles use the same report DTO and the same
        // BATTLE key.
        return mViewService.OpenView(BATTLE, dto, replay);
    }

    public int OpenBattleResult(BattleResultDTO dto, BattleTroop attacker, BattleTroop defender, bool replay)
    {
        // Unlike OpenBattle, replay has no default here, so every caller must state it.
        return mViewService.OpenView(BATTLE_RESULT, dto, attacker, defender, replay);
    }

    public int OpenBattleLoading()
    {
        return mViewService.OpenView(BATTLE_LOADING);
    }

    public int OpenBuildingInfo(Building building)
    {
        // Two overloads share BUILDING_INFO: this one sends only the building, the other adds a
        // BuildingTypeModel, so the view receives one or two arguments depending on the call.
        return mViewService.OpenView(BUILDING_INFO, building);
    }

    public int OpenBuildingInfo(Building building, BuildingTypeModel typeModel)
    {
        return mViewService.OpenView(BUILDING_INFO, building, typeModel);
    }

    public int OpenBuildingUgrade(Building building, bool isMoreUpgrade = false)
    {
        // isMoreUpgrade defaults to false.
        return mViewService.OpenView(BUILDING_UPGRADE, building, isMoreUpgrade);
    }

    public int OpenCampaign()
    {
        // When only one normal chapter is open, the chapter list is skipped and the map opens
        // directly; -1 lets OpenCampaignMap pick the chapter, and its 0 return, when nothing is
        // challengeable, is passed back.
        if (mCampaignService.IsOnlyOneChapterOpen(CampaignType.NORMAL))
        {
            return OpenCampaignMap(-1, false);
        }
        // Otherwise the chapter-list view opens with no arguments.
        return mViewService.OpenView(CAMPAIGN);
    }

    public int OpenCampaignMapChallenge(int levelItemID, bool legionCampaign = false)
    {
        // legionCampaign defaults to false.
        return mViewService.OpenView(CAMPAIGN_MAP_CHALLENGE, levelItemID, legionCampaign);
    }

    public int OpenCampaignHangUp(int levelItemID, FormInfo info, int count = 0)
    {
        // Energy is checked before anything opens; without it the localized not-enough-energy
        // float shows and the method returns 0.
        if (mResService.HasResourceNum(ResourcesType.ENERGY))
        {
            // A count of 0, the default, is replaced by the configured CAMPAIGN_HANG_UP_COUNT from
            // Local.Ins; a caller passing 3 keeps 3.
            if (count == 0)
            {
                count = (int)Local.Ins["CAMPAIGN_HANG_UP_COUNT"];
            }
            // The view receives level ID, count, then form info, which differs from this method's
            // parameter order of level, info, count.
            return mViewService.OpenView(CAMPAIGN_HANG_UP, levelItemID, count, info);
        }
        else
        {
            OpenPrompt("CAMPAIGN_HANG_UP_NOT_ENOUGH_ENERGY".GetLan());
            return 0;
        }
    }

    public int OpenCampaignMap(int chapterItemID = -1, bool legionCampaign = false)
    {
        // Chapter -1 means choose automatically, but only for the normal campaign; a legion call
        // passes its ID straight through, even -1.
        if (!legionCampaign && chapterItemID.Equals(-1))
        {
            // The top normal chapter is preferred whenever it can be challenged.
            var topChapter = mCampaignService.GetTopChapter(CampaignType.NORMAL);

            if (mCampaignService.IsCanChallenge(topChapter))
            {
                chapterItemID = topChapter.ItemID;
            }
            else if (topChapter.Model.HasPreChapter)
            {
                // If the top chapter cannot be challenged, the chapter before it is found by
                // converting its alias to an item ID, and it is used only if it can be challenged.
                var preChapter = mCampaignService.GetChapter(mItemService.AliasToItemID(topChapter.Model.PreChapterAlias));

                if (mCampaignService.IsCanChallenge(preChapter))
                {
                    chapterItemID = preChapter.ItemID;
                }
                else
                {
                    // Neither chapter is challengeable, so no map opens and 0 is returned.
                    return 0;
                }
            }
            else
            {
                // The top chapter is not challengeable and has no previous chapter, so nothing
                // opens.
                return 0;
            }
        }
        // Reached with an explicit ID, a legion ID, or the chapter chosen above. Example: top
        // chapter not challengeable, previous chapter challengeable, so the map opens on the
        // previous chapter's item ID.
        return mViewService.OpenView(CAMPAIGN_MAP, chapterItemID, legionCampaign);
    }

    public int OpenEquipCampaignMap()
    {
        // The entry is read before the open check so the locked prompt can use its OpenLevel and
        // Name.
        var entry = mGCS.GetEntry(GrandCouncilEntryType.EQUIP_CAMPAIGN);

        if (mGCS.IsOpen(GrandCouncilEntryType.EQUIP_CAMPAIGN))
        {
            // Filters all campaign chapter models down to the EQUIP type and takes the first one's
            // item ID, so the order the item service returns decides which equipment chapter
            // opens.
            var chapterId = mItemService
                            .GetItemModels<CampaignChapterModel>(SGItemType.CAMPAIGN_CHAPTER)
                            .Stream()
                            .Filter(model => model.Type == CampaignType.EQUIP)
                            .ToList()[0]
                            .ItemID;
            // A non -1 ID with legionCampaign false bypasses the automatic chapter choice in
            // OpenCampaignMap.
            return OpenCampaignMap(chapterId);
        }
        else
        {
            // The localized template receives the entry's open level and name as its two format
            // arguments.
            OpenPrompt("BUILDING_OPEN_PLAYER_LEVEL_TIP".GetLan().Formatx(entry.OpenLevel, entry.Name));
            return 0;
        }
    }
    
    public int OpenLegionCampaignMap(int itemID)
    {
        // Always passes legionCampaign true, so the given item ID is used as is.
        return OpenCampaignMap(itemID, true);
    }

    public int OpenCampaignReward(int chapterItemID, CampaignActionType actionType)
    {
        // The chapter ID and action type are passed in that order.
        return mViewService.OpenView(CAMPAIGN_REWARD, chapterItemID, actionType);
    }

    public int OpenCapitalWarReady(CapitalWarMemberDTO dto)
    {
        return mViewService.OpenView(CAPITAL_WAR_READY, dto);
    }

    public int OpenCapitalWarInfo(int itemID)
    {
        return mViewService.OpenView(CAPITAL_WAR_INFO, itemID);
    }

    public int OpenCapitalWar()
    {
        // Legion membership is required for the capital war screen.
        if (mLS.HasLegion)
        {
            return mViewService.OpenView(CAPITAL_WAR);
        }
        else
        {
            // The failure floats through mFS and returns -1, not the 0 the other guarded methods
            // return, so a caller testing for 0 does not see this case.
            mFS.Float("LEGION_NOT_JOIN".GetLan());
            return -1;
        }
    }

    public int OpenChat()
    {
        // Channels are checked in the fixed order person, legion, world, keeping only those that
        // are open and have new messages.
        var streamResult = Stream<ChatChannelType>.Of(ChatChannelType.PERSON, ChatChannelType.LEGION, ChatChannelType.WORLD)

                                   .Filter(type => mChatService.IsChannelOpen(type) && mChatService.GetChannel(type).HasNew);

        var channel = streamResult.GetFirst();

        // The first match wins, and with none the world channel is used. Example: legion and world
        // both have news; legion comes first in the order, so chat opens on legion.
        return channel.HasValue ? OpenChat(streamResult.GetFirst().Value) : OpenChat(ChatChannelType.WORLD);
    }

    public int OpenPrivateChat(string playerName)
    {
        // Opens the chat view on the person channel with the given name as the private chat
        // target.
        return OpenChat(ChatChannelType.PERSON, playerName);
    }

    /// <summary>
    /// Shared by all chat entry points; the name defaults to empty for the non-private channels.
    /// </summary>
    int OpenChat(ChatChannelType type, string privateChatPlayerName = "")
    {
        return mViewService.OpenView(CHAT, type, privateChatPlayerName);
    }

    public int OpenLegionChat()
    {
        // Reads mLegionService, not mLS; without a legion the localized no-legion float shows and
        // 0 is returned.
        if (mLegionService.HasLegion)
        {
            return OpenChat(ChatChannelType.LEGION);
        }
        else
        {
            OpenPrompt("CHAT_VIEW_NO_LEGION_PROMPT".GetLan());
            return 0;
        }
    }

    public int OpenShield()
    {
        return mViewService.OpenView(SHIELD);
    }

    public int OpenColiseum()
    {
        return mViewService.OpenView(COLISEUM);
    }

    public int OpenColiseumReward()
    {
        return mViewService.OpenView(COLISEUM_REWARD);
    }

    public int OpenColiseumShop()
    {
        return mViewService.OpenView(COLISEUM_SHOP);
    }

    public int OpenColiseumRecord()
    {
        return mViewService.OpenView(COLISEUM_RECORD);
    }

    public int OpenNormalConfirmBox(string content, Action sureCallback, Action cancelCallback = null,
        bool showCancelBtn = true, ConfirmBoxNotPromptType notPromptType = ConfirmBoxNotPromptType.EMPTY)
    {
        // When the common service says this prompt type should be skipped and a sure callback
        // exists, the callback runs at once and no box opens, returning 0. With a null
        // sureCallback the box always opens, since nothing could run in its place.
        if (mCommonService.IsNotPromptConfirmBox(notPromptType) && sureCallback.IsNotNull())
        {
            sureCallback();
            return 0;
        }
        // All five arguments go to the view, including notPromptType, which defaults to EMPTY.
        return mViewService.OpenView(NORMAL_CONFIRM_BOX, content, sureCallback, cancelCallback, showCancelBtn, notPromptType);
    }
    public int OpenDesc(string desc)
    {
        return mViewService.OpenView(COMMON_DESC,desc);
    }

    public int OpenCommonLock()
    {
        return mViewService.OpenView(COMMON_LOCK);
    }


    public int OpenCommonTips(int itemID, long num)
    {
        // Item ID and quantity are the tip's arguments, the quantity as a long.
        return mViewService.OpenView(COMMON_TIPS, itemID, num);
    }

    public int OpenFloat(FloatInfo info)
    {
        // Opens the FLOAT view directly, unlike OpenPrompt, which goes through the float service.
        return mViewService.OpenView(FLOAT, info);
    }

    public int OpenFloat(string desc)
    {
        // Builds a FloatInfo with only Desc set and forwards it to the overload above.
        var info = new FloatInfo();
        info.Desc = desc;
        return OpenFloat(info);
    }

    public int OpenSpeedUp(SpeedUpInfo info)
    {
        return mViewService.OpenView(SPEED_UP, info);
    }

    #region OpenResCostPopUp ====> 资源不够,消耗花费提示弹窗
    /// <summary>
    /// 资源不够,消耗花费提示弹窗
    /// </summary>
    public int OpenResCostPopUp(ResourcesType type, long costNum, Action sureCallback, Action cancelCallback = null)
    {
        // The localized template is cast to string and filled with the cost, wrapped by FormatRed,
        // and the resource's display name from the resource service.
        string str = (string)Local.Ins["COMMON_RESOURCE_COST_TIP"];
        Resource res = mResService.GetResource(type);
        string resName = res.Name;
        // Always passes ConfirmBoxNotPromptType.EMPTY with the cancel button shown; the
        // suppression check in OpenNormalConfirmBox still runs with that type.
        return OpenNormalConfirmBox(str.Formatx(costNum.ToString().FormatRed(), resName),
            sureCallback, cancelCallback, true, ConfirmBoxNotPromptType.EMPTY);
    }

    /// <summary>
    /// 资源不够,消耗花费提示弹窗
    /// </summary>
    public int OpenResCostPopUp(ResourcesType type, long costNum,string buyName,  Action sureCallback, Action cancelCallback = null)
    {
        // Same as the overload above but with a different template that takes buyName as a third
        // format argument, after the cost and resource name.
        string str = (string)Local.Ins["COMMON_BUY_RESOURCE_COST_TIP"];
        string resName = mResService.GetResource(type).Name;
        return OpenNormalConfirmBox(str.Formatx(costNum.ToString().FormatRed(), resName,buyName),
            sureCallback, cancelCallback, true, ConfirmBoxNotPromptType.EMPTY);
    }

    #endregion

    public int OpenCommonPlayerInfo(long playerID, PlayerInfoOpenType type, CityPlace place = null)
    {
        // IDs of 0 or below are ignored, returning 0 without opening anything.
        if (playerID > 0)
        {
            // The player's own ID opens head settings instead of the player card, unless the
            // caller asks for the WORLD_SELF view.
            if (mPlayerService.Player.CheckMySelf(playerID) && type != PlayerInfoOpenType.WORLD_SELF)
            {
                return OpenHeadSettings();
            }
            else
            {
                // place defaults to null and is passed through as given.
                return mViewService.OpenView(COMMON_PLAYER_INFO, playerID, type, place);
            }
        }
        return 0;
    }

    public int OpenCommonMoreGoodsUsed(IList<ShopGoods> list)
    {
        return mViewService.OpenView(MORE_GOODS_USED, list);
    }

    public int OpenReportMail(BasicReport report, long relatePlayerID, MailBoxType type = MailBoxType.SYSTEM, long mailID = 0)
    {
        // The rob battle report is the default key, used for rob reports and for any report that
        // matches none of the checks below, station reports included.
        var key = ROB_BATTLE_REPORT;

        // Checks run in the order coliseum, detect, rob, so a report for which several are true
        // takes the first key that matches.
        if (report.IsColiseumReport())
        {
            key = COLISEUM_REPORT;
        }
        else if (report.IsDetectReport())
        {
            key = DETECT_REPORT;
        }
        else if (report.IsRobReport())
        {
            key = ROB_BATTLE_REPORT;
        }
        else if (report.IsStationReport())
        {
        }
        // The same four arguments go to whichever report view was chosen; type defaults to SYSTEM
        // and mailID to 0.
        return mViewService.OpenView(key, report, relatePlayerID, type, mailID);
    }

    public int OpenPlayerUpgradeEffect(int actionID)
    {
        // Throttles the effect: the configured close time is multiplied by 1000 and compared with
        // the game time elapsed since the last shown effect. Example: config 3 and last shown at
        // 10000, so a call at 12500 is dropped and one at 13500 starts the job. The field starts
        // at 0.
        if (GameClock.GameTime - lastUpgradeEffectTime > (int)Local.Ins["COMMON_PLAYER_UPGRADE_EFFECT_CLOSE_TIME"] * 1000)
        {
            // The job runs on its own, so this method returns before the effect opens.
            DoOpenPlayerUpgradeEffect(actionID).RunAsJob();
        }
        // Returns 1 whether the effect was started or throttled.
        return 1;
    }

    IEnumerator<Yieldable> DoOpenPlayerUpgradeEffect(int actionID)
    {
        // The localized action list is split on commas and compared as strings with the action ID;
        // only listed actions wait for a battle result to close first.
        if (((ICollection<string>)"COMMON_PLAYER_UPGRADE_EFFECT_ACTION_LIST".GetLan()
                           .SplitByChar(',')).Contains(actionID.ToString()))
        {
            // Local flag captured by the handler below and polled by the wait.
            var battleResultClose = false;

            // A new handler is added on every waiting call, and the wait ends only when
            // onResultClosed fires after this point.
            mBattleEG.onResultClosed.AddHandler(() => { battleResultClose = true; });

            // Suspends the job until the flag turns true.
            yield return Jobs.Wait(() => battleResultClose == true);
        }
        // The time is recorded when the effect opens, not when it was requested, so the throttle
        // counts from the last real opening.
        lastUpgradeEffectTime = GameClock.GameTime;
        mViewService.OpenView(PLAYER_UPGRADE_EFFECT);
    }

    public int OpenCommonSADesc(string str)
    {
        return mViewService.OpenView(COMMON_SA_DESC, str);
    }

    public int OpenCommonOperationPrompt(OperationPromptType type, string desc = "")
    {
        // desc defaults to empty, so the prompt can be opened with the type alone.
        return mViewService.OpenView(COMMON_OPERATION_PROMPT, type, desc);
    }

    public int OpenPrompt(string prompt)
    {
        // Shows floating text through the float service rather than opening a view, and always
        // returns 1.
        mFloatService.Float(prompt);

        return 1;
    }

    public int OpenSystemNotice()
    {
        return mViewService.OpenView(SYSTEM_NOTICE);
    }

    public int OpenOtherForm(long playerID, OtherTroopThumb troopThumb, bool isEscortHelp = false)
    {
        // isEscortHelp defaults to false; the player ID and troop thumbnail are passed first.
        return mViewService.OpenView(OTHER_FORM, playerID, troopThumb, isEscortHelp);
    }

    public int OpenGameNotice(string noticeText)
    {
        return mViewService.OpenView(GAME_NOTICE, noticeText);
    }

    public int OpenGainGeneral(GoodsUseDTO dto)
    {
        // The goods-use DTO is the view's only argument.
        return mViewService.OpenView(GAIN_GENERAL, dto);
    }

    #region  OpenPF****

    //角色名称
    public int OpenCreateRole()
    { 
        return mViewService.OpenView(CREATE_ROLE);
    }

    //角色改名
    public int OpenPlayerRename()
    {
        return mViewService.OpenView(PLAYER_RENAME);
    }
    #endregion

    //每日登录
    public int OpenDailyLogin()
    {
        return mViewService.OpenView(DAILY_LOGIN);
    }


    //------------>装备抽屉
    public int OpenDrawEquip() {
        return mViewService.OpenView(DRAW_EQUIP);
    }

    //-----------> 抽屉奖励界面
    public int OpenDrawEquipReward(TreasureBoxType type) {
        // The treasure box type is the reward view's only argument.
        return mViewService.OpenView(DRAW_EQUIP_REWARD, type);
    }

    //------------>装备
    public int OpenEquip(int index = 0)
    {
        return mViewService.OpenView(EQUIP, index);
    }

    //------------>装备获得信息
    public int OpenEquipGainInfo(EquipType type)
    {
        return mViewService.OpenView(EQUIP_GAIN_INFO, type);
    }

    //------------>装备仓库
    public int OpenEquipStorage(int selectedIndex = 0)
    {
        return mViewService.OpenView(EQUIP_STORAGE, selectedIndex);
    }

    //------------>装备查看信息
    public int OpenEquipCheckdInfo(Equip equip, bool canCompose, bool putOn)
    {
        // The two flags are passed in the order canCompose, putOn.
        return mViewService.OpenView(EQUIP_CHECKD_INFO, equip, canCompose, putOn);
    }

    //------------>建材查看信息
    public int OpenChipCheckdInfo(Goods chip) {
        return mViewService.OpenView(CHIP_CHECKD_INFO, chip);
    }

    //------------>装备分解
    public int OpenEquipDecompose(bool decomposeEquip) {
        return mViewService.OpenView(EQUIP_DECOMPOSE, decomposeEquip);
    }

    //------------>装备强化
    public int OpenEquipImprove(Equip equip, int selectIndex)
    {
        return mViewService.OpenView(EQUIP_IMPROVE, equip, selectIndex);
    }

    //------------>装备分解信息
    public int OpenEquipDecomposeInfo(List<Item> decomposeItemList, bool decomposeEquip) {
        // The item list is passed before the flag.
        return mViewService.OpenView(EQUIP_DECOMPOSE_INFO, decomposeItemList, decomposeEquip);
    }

    //------------>押镖
    public int OpenEscort()
    {
        return mViewService.OpenView(ESCORT);
    }

    public int OpenEscortSelectCar()
    {
        return mViewService.OpenView(ESCORT_SELECT_CAR);
    }

    public int OpenEscortRob(EscortCar car, OtherTroopThumb troopThumb, string legionName, int leftRobTime)
    {
        // Arguments go in the order car, troop thumbnail, legion name, leftRobTime.
        return mViewService.OpenView(ESCORT_ROB, car, troopThumb, legionName, leftRobTime);
    }

    public int OpenEscortSelectHelp()
    {
        return mViewService.OpenView(ESCORT_SELECT_HELP);
    }

    public int OpenEscortSetHelp()
    {
        return mViewService.OpenView(ESCORT_SET_HELP);
    }

    public int OpenEscortGainRecord(int itemID)
    {
        // The item ID is the record view's only argument.
        return mViewService.OpenView(ESCORT_GAIN_RECORD, itemID);
    }

    //------------>好友
    /// <summary> 界面模式 </summary>
    public int OpenFriend(int selectIndex = 0)
    {
        return mViewService.OpenView(FRIEND, selectIndex);
    }

    //------------>获取
    public int OpenGain()
    {
        return mViewService.OpenView(GAIN);
    }

    public int OpenDevGameEntry(Action<string, int, string> callback)
    {
        // The callback, typed string, int, string, is handed to the view unchanged.
        return mViewService.OpenView(DEV_GAME_ENTRY, callback);
    }

    public int OpenLoading(ProgressCounter counter)
    {
        // LOADING and RES_UPDATE each take a ProgressCounter as their only argument.
        return mViewService.OpenView(LOADING, counter);
    }

    public int OpenPFToken()
    {
        return mViewService.OpenView(PFTOKEN);
    }

    public int OpenGameEntry(Action enterFunc)
    {
        // The enter action is handed to the view unchanged.
        return mViewService.OpenView(GAME_ENTRY, enterFunc);
    }

    public int OpenSelectServer()
    {
        return mViewService.OpenView(SELECT_SERVER);
    }

    public int OpenResUpdate(ProgressCounter counter)
    {
        return mViewService.OpenView(RES_UPDATE, counter);
    }

    //------------>武将
    public int OpenGeneral(int selectedIndex = 0)
    {
        return mViewService.OpenView(GENERAL, selectedIndex);
    }

    public int OpenGeneralPromote(int itemID, int selectedIndex)
    {
        return mViewService.OpenView(GENERAL_PROMOTE, itemID, selectedIndex);
    }

    //------------>武将碎片界面
    public int OpenGeneralChip(int itemID, bool upgradeStar)
    {
        // The item ID comes before the upgradeStar flag.
        return mViewService.OpenView(GENERAL_CHIP, itemID, upgradeStar);
    }

    // 获得碎片界面
    public int OpenGeneralBox()
    {
        return mViewService.OpenView(GENERAL_BOX);
    }

    //------------>内政
    public int OpenGrandCouncil(Building building)
    {
        // The council view receives the building as its only argument.
        return mViewService.OpenView(GRAND_COUNCIL, building);
    }

    //------------>集团战
    public int OpenGroupWar()
    {
        return mViewService.OpenView(GROUP_WAR);
    }

    public int OpenTopConfirmBox(string content, Action sureCallback, Action cancelCallback = null, bool showCancelBtn = true)
    {
        // Unlike OpenNormalConfirmBox there is no suppression check: the top-level box always
        // opens, with EMPTY fixed as its prompt type.
        return mViewService.OpenView(TOP_CONFIRM, content, sureCallback, cancelCallback, showCancelBtn,ConfirmBoxNotPromptType.EMPTY);
    }

    //------------>新手引导跳转界面
    public int OpenGuideSkip()
    {
        return mViewService.OpenView(GUIDE_SKIP);
    }

    //------------>新手引导
    public int OpenGuideBlackCurtain()
    {
        return mViewService.OpenView(GUIDE_BLACK_CURTAIN);
    }

    public int OpenGuideFocus(FocusCmdParam param, RectTransform rectTrans)
    {
        // The focus parameters are passed together with the RectTransform, in that order.
        return mViewService.OpenView(GUIDE_FOCUS, param, rectTrans);
    }

    public int OpenGuideAssistant(AssistantCmdParam param)
    {
        return mViewService.OpenView(GUIDE_ASSISTANT, param);
    }

    //活跃度界面
    public int OpenHelp()
    {
        return mViewService.OpenView(HELP);
    }

    //助手窗体
    public int OpenAssistant()
    {
        return mViewService.OpenView(ASSISTANT);
    }

    //------------>首页
    public int OpenHome()
    {
        return mViewService.OpenView(HOME);
    }

    //------------>军团
    public int OpenLegionIntroduction()
    {
        return mViewService.OpenView(LEGION_INTRODUCTION);
    }

    public int OpenLegionShop(int selectedIndex)
    {
        // Legion views that take selectedIndex have no default here, so callers always choose the
        // tab.
        return mViewService.OpenView(LEGION_SHOP, selectedIndex);
    }

    public int OpenLegionCreate(int selectedIndex)
    {
        return mViewService.OpenView(LEGION_CREATE, selectedIndex);
    }

    public int OpenLegion(int selectedIndex)
    {
        return mViewService.OpenView(LEGION, selectedIndex);
    }

    public int OpenLegionCheck(RankItem legion)
    {
        // A RankItem, not a legion object, is passed to the check view.
        return mViewService.OpenView(LEGION_CHECK, legion);
    }

    //检查军团成员信息
    public int OpenLegionMemberCheck(LegionMember legionMember)
    {
        return mViewService.OpenView(LEGION_MEMBER_CHECK, legionMember);
    }

    //军团职位编制
    public int OpenLegionArrange(LegionMember legionMember)
    {
        return mViewService.OpenView(LEGION_ARRANGE, legionMember);
    }

    //军团解散
    public int OpenLegionDismiss(Action sureCallback)
    {
        // The sure callback is handed to the dismiss view.
        return mViewService.OpenView(LEGION_DIMISS, sureCallback);
    }

    //军团设置
    public int OpenLegionSetting()
    {
        return mViewService.OpenView(LEGION_SETTING);
    }

    public int OpenLegionCampaign()
    {
        return mViewService.OpenView(LEGION_CAMPAIGN);
    }

    //------------>军团科技
    public int OpenLegionTech()
    {
        return mViewService.OpenView(LEGION_TECH);
    }

    //------------>军团科技信息界面
    public int OpenLegionTechInfo(LegionTech tech)
    {
        // The LegionTech is the info view's only argument.
        return mViewService.OpenView(LEGION_TECH_INFO, tech);
    }

    //------------>军团福利
    public int OpenLegionWelfare(int selectedIndex)
    {
        return mViewService.OpenView(LEGION_WELFARE, selectedIndex);
    }

    //------------>军团福利日常福利
    public int OpenDailyWelfareInfo()
    {
        return mViewService.OpenView(DAILY_WELFARE_INFO);
    }

    //------------>战利品分配
    public int OpenBattleWelfareAllocation(int goodsItemID)
    {
        // The goods item ID is the allocation view's only argument.
        return mViewService.OpenView(BATTLE_WELFARE_ALLOCATION, goodsItemID);
    }

    //------------>军团活跃值排行榜
    public int OpenLegionActiveRank()
    {
        return mViewService.OpenView(LEGION_ACTIVE_RANK);
    }

    //------------>邮件

    //邮件
    public readonly static string MAIL = "MAIL";

    //单个邮件详情
    public readonly static string COMMON_MAIL = "COMMON_MAIL";

    //写信
    public readonly static string WRITE_MAIL = "WRITE_MAIL";

    //奖励邮件
    public readonly static string AWARD_MAIL = "AWARD_MAIL";

    //根据类型选玩家
    public readonly static string SELECT_MAIL_RECEIVER = "SELECT_MAIL_RECEIVER";

    //根据类型选玩家
    public readonly static string SELECT_MAIL_FIGHTER = "SELECT_MAIL_FIGHTER";

    public int OpenMail()
    {
        // Defaults to the LETTER mail type.
        return OpenMail(MailType.LETTER);
    }

    public int OpenMail(MailType type)
    {
        return mViewService.OpenView(MAIL, type);
    }

    public int OpenCommonMail(Mail mail, string content)
    {
        return mViewService.OpenView(COMMON_MAIL, mail, content);
    }

    public int OpenWriteMail(string receiverName = "", string title = "", bool canChangeName = true)
    {
        // All three parameters have defaults: empty receiver and title, with the name editable.
        return mViewService.OpenView(WRITE_MAIL, receiverName, title, canChangeName);
    }

    public int OpenWriteLegionMail(string receiverName = "")
    {
        // Legion mail locks the receiver name by passing canChangeName false and always starts
        // with an empty title.
        return OpenWriteMail(receiverName, string.Empty, false);
    }

    public int OpenSelectMailReceiver()
    {
        // Each selection view gets a SelectPlayerType: MAIL_RECEIVER here, MAIL_FIGHTER in the
        // method below.
        return mViewService.OpenView(SELECT_MAIL_RECEIVER, SelectPlayerType.MAIL_RECEIVER);
    }

    public int OpenSelectMailFighter()
    {
        return mViewService.OpenView(SELECT_MAIL_FIGHTER, SelectPlayerType.MAIL_FIGHTER);
    }

    public int OpenAwardMail(Mail mail, string content, IList<Award> awardList)
    {
        return mViewService.OpenView(AWARD_MAIL, mail, content, awardList);
    }

    //------------>制造
    public int OpenManufature(Building building, int tabSelectedIndex = 1)
    {
        // tabSelectedIndex defaults to 1 here, not 0 as in the other building screens.
        return mViewService.OpenView(MANUFATURE, building, tabSelectedIndex);
    }

    public int OpenManufatureProduce(int producerItemID, int productItemID, ActionResult result)
    {
        // Same argument order as OpenBarracksProduce but without the transform flag.
        return mViewService.OpenView(MANUFATURE_PRODUCE, producerItemID, productItemID, result);
    }

    //------------>任务
    public int OpenMission(int tabSelectedIndex = 0)
    {
        return mViewService.OpenView(MISSION, tabSelectedIndex);
    }

    public int OpenMissionTip(Mission mission)
    {
        // OpenMissionTip and OpenDailyProMissionAward both pass a single Mission.
        return mViewService.OpenView(MISSION_TIP, mission);
    }

    /// <summary> 发放日常任务的奖励界面 </summary>
    public int OpenDailyProMissionAward(Mission mission)
    {
        return mViewService.OpenView(DAILY_PRO_MISSION_AWARD, mission);
    }

    /// <summary> 成就任务界面 </summary>
    public int OpenAchAwardMission()
    {
        return mViewService.OpenView(ACH_AWARD_MISSION);
    }

    //------------>更多
    public int OpenNovicePacks()
    {
        return mViewService.OpenView(NOVICEPACKS);
    }

    public int OpenOptions()
    {
        return mViewService.OpenView(OPTIONS);
    }

    public int OpenGameSettings()
    {
        return mViewService.OpenView(GAME_SETTINGS);
    }

    public int OpenHeadSettings(int tabSelectedIndex = 0)
    {
        // Also reached from OpenCommonPlayerInfo when the requested ID is the player's own.
        return mViewService.OpenView(HEAD_SETTINGS, tabSelectedIndex);
    }

    public int OpenContact() {
        return mViewService.OpenView(CONTACT);
    }

    public int OpenUseGiftCard()
    {
        return mViewService.OpenView(USE_GIFT_CARD);
    }

    //------------>背包
    public int OpenPackages(int tabSelectedIndex = 0)
    {
        return mViewService.OpenView(PACKAGES, tabSelectedIndex);
    }

    public int OpenGoodsUsed(Goods goods)
    {
        // The Goods is the view's only argument.
        return mViewService.OpenView(GOODS_USED, goods);
    }

    //------------>校场
    public int OpenParadeGround(Building building, int tabSelectedIndex = 0)
    {
        return mViewService.OpenView(PARADE_GROUND, building, tabSelectedIndex);
    }

    //------------>充值返利
    public int OpenPayPlan()
    {
        return mViewService.OpenView(PAY_PLAN);
    }

    //当日充值返利
    public int OpenPaidBack()
    {
        return mViewService.OpenView(PAID_BACK);
    }

    //------------>角色

    public int OpenPower(long oldPower, long newPower)
    {
        // Both power values are passed, old first.
        return mViewService.OpenView(POWER, oldPower, newPower);
    }

    /// <summary> 模式: 角色信息界面 </summary>
    public int OpenPlayerInfo(int tabSelectedIndex = 0)
    {
        return mViewService.OpenView(PLAYER_INFO, tabSelectedIndex);
    }

    /// <summary> 模式: 角色信息界面的建城页 </summary>
    public int OpenPlayerBuildingInfo()
    {
        // Opens the player info view on tab index 2.
        return OpenPlayerInfo(2);
    }

    //------------>角色繁荣度
    public int OpenProsperityInfo()
    {
        return mViewService.OpenView(PROSPERITY_INFO);
    }

    //------------>角色声望信息界面
    public int OpenPrestigeInfo()
    {
        return mViewService.OpenView(PRESTIGE_INFO);
    }

    //角色繁荣度统计提示界面
    public int OpenPeakednessDataTip(PlayerPeakednessDataItemVD vd)
    {
        // The view data item is the tip's only argument.
        return mViewService.OpenView(PEAKEDNESS_DATA_TIP, vd);
    }

    //------------>主角升级效果界面
    public int OpenPlayerUpgradeContent(int oldLevel)
    {
        // Only the previous level is passed.
        return mViewService.OpenView(PLAYER_UPGRADE_CONTENT, oldLevel);
    }

    //------------>排行榜
    public int OpenRank(SGRankType type= SGRankType.PLAYER_POWER_RANK)
    {
        // Defaults to the player power ranking.
        return mViewService.OpenView(RANK, type);
    }

    //------------>技能信息界面
    public int OpenRoleSkillInfo(RoleSkill skill)
    {
        return mViewService.OpenView(ROLE_SKILL, skill);
    }



    //------------>商店
    public int OpenShop(int tabSelectedIndex = 0)
    {
        return mViewService.OpenView(SHOP, tabSelectedIndex);
    }

    public int OpenShopBuy(ShopType type, ShopGoods goods)
    {
        return mViewService.OpenView(SHOP_GOODS_BUY, type, goods);
    }

    //------------>在线奖励界面
    public int OpenTimeAward(TimeAwardType type)
    {
        // The award type is the view's only argument.
        return mViewService.OpenView(TIME_AWARD, type);
    }

    //------------>宝箱
    public int OpenTreasure(int selectIndex = 0)
    {
        return mViewService.OpenView(TREASURE, selectIndex);
    }

    //------------>兵团
    public int OpenTroop(TroopTarget target, int tabSelectIndex = 0)
    {
        // TROOP and TROOP_NO_ANIME take the same target and tab arguments and differ only in key.
        return mViewService.OpenView(TROOP, target, tabSelectIndex);
    }

    public int OpenTroopNoAnime(TroopTarget target, int tabSelectIndex = 0)
    {
        return mViewService.OpenView(TROOP_NO_ANIME, target, tabSelectIndex);
    }

    public int OpenTroopSoldierSelect(FormInfo formInfo, FormIndex formIndex, FormIndex posIndex, int fighterItemID,
        int fighterNum)
    {
        // Five arguments in the order form info, form index, position index, fighter item ID,
        // fighter count.
        return
            mViewService.OpenView(TROOP_SOLIDER_SELECT, formInfo, formIndex, posIndex, fighterItemID, fighterNum);
    }

    public int OpenTroopDetails(QuestTask task)
    {
        // The QuestTask is the details view's only argument.
        return mViewService.OpenView(TROOP_DETAILS, task);
    }

    //------------>VIP
    public int OpenFirstCharge()
    {
        return mViewService.OpenView(FIRST_CHARGE);
    }

    public int OpenVip()
    {
        return mViewService.OpenView(VIP);
    }

    public int OpenWRTip(Resource res, string gainDesc)
    {
        // The resource comes first, then the gain description text.
        return mViewService.OpenView(WAREHOUSE_RESOURCE_TIP, res, gainDesc);
    }

    public int OpenWarehouseReserve()
    {
        return mViewService.OpenView(WAREHOUSE_RESERVE);
    }

    public int OpenWorld()
    {
        return mViewService.OpenView(WORLD);
    }

    public int OpenMineInfo(MinePlace mine, string nationName)
    {
        // The mine place is passed before the nation name.
        return mViewService.OpenView(MINE_INFO, mine, nationName);
    }

    public int OpenMarkInfo(Place place, int playerHead = 0, long playerID = 0)
    {
        // playerHead and playerID default to 0.
        return mViewService.OpenView(MARK_INFO, place, playerHead, playerID);
    }

    public int OpenCityStation()
    {
        return mViewService.OpenView(CITY_STATION);
    }

    public int OpenBeRobbed()
    {
        return mViewService.OpenView(BE_ROBBED);
    }

    public int OpenCapital(int selectIndex = 0)
    {
        return mViewService.OpenView(CAPITAL, selectIndex);
    }

    public int OpenCapital(CapitalMark mark)
    {
        // Converts the mark to an int and subtracts 1 to get the tab index for the overload above;
        // a mark whose ToInt is 1 opens tab 0.
        return OpenCapital(mark.ToInt() - 1);
    }

    public int OpenCapitalStationList(Capital c, CapitalPlace place)
    {
        // CAPITAL_STATION_LIST and CAPITAL_ATTACK_LIST take the same capital and place arguments
        // in the same order.
        return mViewService.OpenView(CAPITAL_STATION_LIST, c, place);
    }

    public int OpenCapitalAttackList(Capital c, CapitalPlace place)
    {
        return mViewService.OpenView(CAPITAL_ATTACK_LIST, c, place);
    }

    public int OpenCapitalAttacked(int selectIndex = 0)
    {
        // selectIndex defaults to 0.
        return mViewService.OpenView(CAPITAL_ATTACKED, selectIndex);
    }

    public int OpenRuinerInfo(BasicPlayer destroyer)
    {
        // The destroyer player is the view's only argument.
        return mViewService.OpenView(RUINER_INFO, destroyer);
    }

    //------------>视图服务
    [Inject(false)]
    ViewService mViewService;
}
