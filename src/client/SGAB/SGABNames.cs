/// <summary>
/// 这是一个自动生成的脚本
/// 
/// AB包名设置定义类
/// 
/// </summary>

internal static class SGABNames
{
	/// <summary>
	/// Each value is a lowercase, slash-separated path, and its constant name is that path in upper
	/// case with every '/' turned into '_', so "academe/prefab/academepanel" becomes
	/// ACADEME_PREFAB_ACADEMEPANEL. Because these members are const, each use site gets the literal
	/// compiled into it, so a changed value only reaches code that is recompiled against this
	/// class.
	/// </summary>
	public const string ACADEME_PREFAB_ACADEMEPANEL = "academe/prefab/academepanel";
	public const string ACADEME_PREFAB_ACADEMETECHINFOPANEL = "academe/prefab/academetechinfopanel";
	/// <summary>
	/// Ordinal comparison, as done by string == or a default Dictionary&lt;string, T&gt;, is
	/// case-sensitive. A name such as "Activity/prefab/activitypanel" would therefore not equal
	/// ACTIVITY_PREFAB_ACTIVITYPANEL, so any name built at run time must be lowercased before it is
	/// compared with these constants.
	/// </summary>
	public const string ACTIVITY_PREFAB_ACTIVITYPANEL = "activity/prefab/activitypanel";
	public const string ACTIVITY_PREFAB_ACTIVITYPERIODPANEL = "activity/prefab/activityperiodpanel";
	public const string ACTIVITY_PREFAB_ACTIVITYPOPRANKPANEL = "activity/prefab/activitypoprankpanel";
	public const string ACTIVITY_PREFAB_ACTIVITYSOLDIERDIALREWARDPANEL = "activity/prefab/activitysoldierdialrewardpanel";
	/// <summary>
	/// The last segment "ui" also ends DRAWEQUIP_TEXTURE_UI and BATTLE_TEXTURE_UI_UI, so these
	/// values differ only in their leading folders; a lookup keyed by the final segment alone would
	/// fold them into one key.
	/// </summary>
	public const string ACTIVITY_TEXTURE_UI = "activity/texture/ui";
	/// <summary>
	/// The declarations run in ordinal order of their values, not by any trailing number. For
	/// example, "bgm_battle_101" comes before "bgm_battlefail_102" because '_' (0x5F) sorts below
	/// 'f' (0x66). Putting a new constant at its ordinal place, and its array entry at the same
	/// position, keeps the constants and abNames aligned entry for entry.
	/// </summary>
	public const string AUDIO_PREFAB_BGM_BATTLE_101 = "audio/prefab/bgm_battle_101";
	public const string AUDIO_PREFAB_BGM_BATTLEFAIL_102 = "audio/prefab/bgm_battlefail_102";
	public const string AUDIO_PREFAB_BGM_BATTLEWIN_103 = "audio/prefab/bgm_battlewin_103";
	public const string AUDIO_PREFAB_BGM_MAINCITY_104 = "audio/prefab/bgm_maincity_104";
	/// <summary>
	/// The text after "effect_" is a single path segment inside audio/prefab. The "effect_battle_"
	/// and "effect_ui_" groupings therefore exist only in the name text, not as folders, and
	/// splitting these values on '/' yields three parts for both groups.
	/// </summary>
	public const string AUDIO_PREFAB_EFFECT_BATTLE_DUN_301 = "audio/prefab/effect_battle_dun_301";
	public const string AUDIO_PREFAB_EFFECT_BATTLE_GONG_302 = "audio/prefab/effect_battle_gong_302";
	public const string AUDIO_PREFAB_EFFECT_BATTLE_GUANGZHU_303 = "audio/prefab/effect_battle_guangzhu_303";
	public const string AUDIO_PREFAB_EFFECT_BATTLE_QI_304 = "audio/prefab/effect_battle_qi_304";
	public const string AUDIO_PREFAB_EFFECT_BATTLE_QIANG_305 = "audio/prefab/effect_battle_qiang_305";
	/// <summary>
	/// The trailing numbers are not in declaration order. Because the order follows the letters,
	/// effect_ui_evolve_217 sits between enter_205 and flip_206, and speedup_221 comes before
	/// star_220. Code that needs one of these sounds by its number has to match the suffix text; it
	/// cannot compute a position in this list or in ABNames from the number.
	/// </summary>
	public const string AUDIO_PREFAB_EFFECT_UI_CHALLENGE_201 = "audio/prefab/effect_ui_challenge_201";
	public const string AUDIO_PREFAB_EFFECT_UI_CLICK_202 = "audio/prefab/effect_ui_click_202";
	public const string AUDIO_PREFAB_EFFECT_UI_CLOSEUI_203 = "audio/prefab/effect_ui_closeui_203";
	public const string AUDIO_PREFAB_EFFECT_UI_CREATE_204 = "audio/prefab/effect_ui_create_204";
	public const string AUDIO_PREFAB_EFFECT_UI_ENTER_205 = "audio/prefab/effect_ui_enter_205";
	public const string AUDIO_PREFAB_EFFECT_UI_EVOLVE_217 = "audio/prefab/effect_ui_evolve_217";
	public const string AUDIO_PREFAB_EFFECT_UI_FLIP_206 = "audio/prefab/effect_ui_flip_206";
	public const string AUDIO_PREFAB_EFFECT_UI_OPENUI_207 = "audio/prefab/effect_ui_openui_207";
	public const string AUDIO_PREFAB_EFFECT_UI_RAISE_215 = "audio/prefab/effect_ui_raise_215";
	public const string AUDIO_PREFAB_EFFECT_UI_RECEIVE_208 = "audio/prefab/effect_ui_receive_208";
	public const string AUDIO_PREFAB_EFFECT_UI_RETURN_209 = "audio/prefab/effect_ui_return_209";
	public const string AUDIO_PREFAB_EFFECT_UI_RISINGSTAR_219 = "audio/prefab/effect_ui_risingstar_219";
	public const string AUDIO_PREFAB_EFFECT_UI_SOLD_210 = "audio/prefab/effect_ui_sold_210";
	public const string AUDIO_PREFAB_EFFECT_UI_SPEEDUP_221 = "audio/prefab/effect_ui_speedup_221";
	public const string AUDIO_PREFAB_EFFECT_UI_STAR_220 = "audio/prefab/effect_ui_star_220";
	public const string AUDIO_PREFAB_EFFECT_UI_STRENGTHEN_218 = "audio/prefab/effect_ui_strengthen_218";
	public const string AUDIO_PREFAB_EFFECT_UI_SWEEP_211 = "audio/prefab/effect_ui_sweep_211";
	public const string AUDIO_PREFAB_EFFECT_UI_SWITCH_214 = "audio/prefab/effect_ui_switch_214";
	public const string AUDIO_PREFAB_EFFECT_UI_TABLE_212 = "audio/prefab/effect_ui_table_212";
	public const string AUDIO_PREFAB_EFFECT_UI_TURNPAGE_213 = "audio/prefab/effect_ui_turnpage_213";
	public const string AUDIO_PREFAB_EFFECT_UI_UPDATE_216 = "audio/prefab/effect_ui_update_216";
	/// <summary>
	/// Only prefab entries exist for barracks, so the kind segment varies by feature: some features
	/// have prefab and texture entries, some have prefab only, and config has none.
	/// </summary>
	public const string BARRACKS_PREFAB_BARRACKSPANEL = "barracks/prefab/barrackspanel";
	public const string BARRACKS_PREFAB_BARRACKSPRODUCEPANEL = "barracks/prefab/barracksproducepanel";
	public const string BARRACKS_PREFAB_BARRACKSSOLDIERINFOPANEL = "barracks/prefab/barrackssoldierinfopanel";
	/// <summary>
	/// The battle folder nests subfolders under prefab and texture. As a result,
	/// "battle/prefab/battlepanel" has three segments while "battle/prefab/battler/battler_11011"
	/// has four, and code that parses these paths must accept both depths.
	/// </summary>
	public const string BATTLE_PREFAB_BATTLELOADINGPANEL = "battle/prefab/battleloadingpanel";
	public const string BATTLE_PREFAB_BATTLEPANEL = "battle/prefab/battlepanel";
	/// <summary>
	/// Worked ordering example: "battler_110011" precedes "battler_11011" because the two texts
	/// first differ at the fifth digit, where '0' sorts below '1'. The four six-digit suffixes
	/// therefore come before the five-digit ones, which is the reverse of a numeric sort, where
	/// 11011 would come first.
	/// </summary>
	public const string BATTLE_PREFAB_BATTLER_BATTLER_110011 = "battle/prefab/battler/battler_110011";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_110021 = "battle/prefab/battler/battler_110021";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_110031 = "battle/prefab/battler/battler_110031";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_110041 = "battle/prefab/battler/battler_110041";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_11011 = "battle/prefab/battler/battler_11011";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_11021 = "battle/prefab/battler/battler_11021";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_11031 = "battle/prefab/battler/battler_11031";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_11041 = "battle/prefab/battler/battler_11041";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_12011 = "battle/prefab/battler/battler_12011";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_12021 = "battle/prefab/battler/battler_12021";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_12031 = "battle/prefab/battler/battler_12031";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_12041 = "battle/prefab/battler/battler_12041";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_13011 = "battle/prefab/battler/battler_13011";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_13021 = "battle/prefab/battler/battler_13021";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_13031 = "battle/prefab/battler/battler_13031";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_13041 = "battle/prefab/battler/battler_13041";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_14011 = "battle/prefab/battler/battler_14011";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_14021 = "battle/prefab/battler/battler_14021";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_14031 = "battle/prefab/battler/battler_14031";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_14041 = "battle/prefab/battler/battler_14041";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_15011 = "battle/prefab/battler/battler_15011";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_15021 = "battle/prefab/battler/battler_15021";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_15031 = "battle/prefab/battler/battler_15031";
	public const string BATTLE_PREFAB_BATTLER_BATTLER_15041 = "battle/prefab/battler/battler_15041";
	/// <summary>
	/// The names generalavatar and mark share the battle/prefab/battler folder with the numbered
	/// battlers. They follow those entries because digits sort below lowercase letters in ordinal
	/// order.
	/// </summary>
	public const string BATTLE_PREFAB_BATTLER_GENERALAVATAR = "battle/prefab/battler/generalavatar";
	/// <summary>
	/// "battle/prefab/battler/mark" and "battle/prefab/effect/mark" share the final segment "mark".
	/// Only the folder tells them apart, and the constant names keep that folder (BATTLER_MARK
	/// versus EFFECT_MARK), so the two identifiers do not collide.
	/// </summary>
	public const string BATTLE_PREFAB_BATTLER_MARK = "battle/prefab/battler/mark";
	public const string BATTLE_PREFAB_BATTLERESULTPANEL = "battle/prefab/battleresultpanel";
	/// <summary>
	/// These effect values end in a segment made only of digits. The identifiers stay legal because
	/// the digits follow an underscore, and a C# identifier may contain digits but may not begin
	/// with one.
	/// </summary>
	public const string BATTLE_PREFAB_EFFECT_1011 = "battle/prefab/effect/1011";
	public const string BATTLE_PREFAB_EFFECT_1012 = "battle/prefab/effect/1012";
	public const string BATTLE_PREFAB_EFFECT_1021 = "battle/prefab/effect/1021";
	public const string BATTLE_PREFAB_EFFECT_1031 = "battle/prefab/effect/1031";
	public const string BATTLE_PREFAB_EFFECT_1041 = "battle/prefab/effect/1041";
	public const string BATTLE_PREFAB_EFFECT_2011 = "battle/prefab/effect/2011";
	public const string BATTLE_PREFAB_EFFECT_2021 = "battle/prefab/effect/2021";
	public const string BATTLE_PREFAB_EFFECT_2061 = "battle/prefab/effect/2061";
	public const string BATTLE_PREFAB_EFFECT_2071 = "battle/prefab/effect/2071";
	public const string BATTLE_PREFAB_EFFECT_2081 = "battle/prefab/effect/2081";
	public const string BATTLE_PREFAB_EFFECT_2091 = "battle/prefab/effect/2091";
	public const string BATTLE_PREFAB_EFFECT_2101 = "battle/prefab/effect/2101";
	public const string BATTLE_PREFAB_EFFECT_2121 = "battle/prefab/effect/2121";
	public const string BATTLE_PREFAB_EFFECT_2131 = "battle/prefab/effect/2131";
	public const string BATTLE_PREFAB_EFFECT_MARK = "battle/prefab/effect/mark";
	public const string BATTLE_PREFAB_EFFECT_TESTEFFECT = "battle/prefab/effect/testeffect";
	/// <summary>
	/// In these texture paths the last segment often repeats its folder (effect/effect,
	/// skill/skill, ui/ui). The constant name repeats it too, as in BATTLE_TEXTURE_SKILL_SKILL,
	/// because the identifier copies every segment.
	/// </summary>
	public const string BATTLE_TEXTURE_AVATAR_AVATAR_01 = "battle/texture/avatar/avatar_01";
	public const string BATTLE_TEXTURE_BG_BG_001 = "battle/texture/bg/bg_001";
	public const string BATTLE_TEXTURE_EFFECT_EFFECT = "battle/texture/effect/effect";
	public const string BATTLE_TEXTURE_SKILL_SKILL = "battle/texture/skill/skill";
	public const string BATTLE_TEXTURE_UI_LOADINGUI = "battle/texture/ui/loadingui";
	public const string BATTLE_TEXTURE_UI_UI = "battle/texture/ui/ui";
	public const string BUILDING_PREFAB_BUILDINGINFOPANEL = "building/prefab/buildinginfopanel";
	public const string BUILDING_PREFAB_BUILDINGUPGRADEPANEL = "building/prefab/buildingupgradepanel";
	/// <summary>
	/// "campaign/prefab/campaignpanel" sorts before every "campaignmap/..." value because '/'
	/// (0x2F) is below 'm'. The two are separate top folders: a prefix test on "campaign" matches
	/// both, while "campaign/" with the slash matches only this one.
	/// </summary>
	public const string CAMPAIGN_PREFAB_CAMPAIGNPANEL = "campaign/prefab/campaignpanel";
	public const string CAMPAIGNMAP_PREFAB_CAMPAIGNHANGUPPANEL = "campaignmap/prefab/campaignhanguppanel";
	public const string CAMPAIGNMAP_PREFAB_CAMPAIGNMAPCHALLENGEPANEL = "campaignmap/prefab/campaignmapchallengepanel";
	public const string CAMPAIGNMAP_PREFAB_CAMPAIGNMAPPANEL = "campaignmap/prefab/campaignmappanel";
	public const string CAMPAIGNMAP_PREFAB_CAMPAIGNREWARDPANEL = "campaignmap/prefab/campaignrewardpanel";
	/// <summary>
	/// The identifier copies the digit text, so the leading zeros of "001" survive as _001.
	/// Renaming the segment to "1" would change both the value and the identifier.
	/// </summary>
	public const string CAMPAIGNMAP_TEXTURE_MAP_001 = "campaignmap/texture/map/001";
	public const string CAPITALWAR_PREFAB_CAPITALWARINFOPANEL = "capitalwar/prefab/capitalwarinfopanel";
	public const string CAPITALWAR_PREFAB_CAPITALWARPANEL = "capitalwar/prefab/capitalwarpanel";
	public const string CAPITALWAR_PREFAB_CAPITALWARREADYPANEL = "capitalwar/prefab/capitalwarreadypanel";
	public const string CHAT_PREFAB_CHATPANEL = "chat/prefab/chatpanel";
	public const string CHAT_PREFAB_CHATSHIELDPANEL = "chat/prefab/chatshieldpanel";
	public const string COLISEUM_PREFAB_COLISEUMPANEL = "coliseum/prefab/coliseumpanel";
	public const string COLISEUM_PREFAB_COLISEUMRECORDPANEL = "coliseum/prefab/coliseumrecordpanel";
	public const string COLISEUM_PREFAB_COLISEUMREPORTPANEL = "coliseum/prefab/coliseumreportpanel";
	public const string COLISEUM_PREFAB_COLISEUMREWARDPANEL = "coliseum/prefab/coliseumrewardpanel";
	public const string COLISEUM_PREFAB_COLISEUMSHOPPANEL = "coliseum/prefab/coliseumshoppanel";
	/// <summary>
	/// The common feature holds 26 prefab constants. Several of them sit in subfolders (demand,
	/// goodsuesed, grid, produce, report, tips), so their values have four segments instead of
	/// three.
	/// </summary>
	public const string COMMON_PREFAB_BLACKCURTAINPANEL = "common/prefab/blackcurtainpanel";
	public const string COMMON_PREFAB_COMMONDESCPANEL = "common/prefab/commondescpanel";
	public const string COMMON_PREFAB_COMMONGAINGENERALPANEL = "common/prefab/commongaingeneralpanel";
	public const string COMMON_PREFAB_COMMONLOCKPANEL = "common/prefab/commonlockpanel";
	public const string COMMON_PREFAB_COMMONOPERATIONPROMPTPANEL = "common/prefab/commonoperationpromptpanel";
	public const string COMMON_PREFAB_COMMONPLAYERINFOPANEL = "common/prefab/commonplayerinfopanel";
	public const string COMMON_PREFAB_COMMONSADESCPANEL = "common/prefab/commonsadescpanel";
	public const string COMMON_PREFAB_COMMONSELECTPLAYERPANEL = "common/prefab/commonselectplayerpanel";
	public const string COMMON_PREFAB_CURTAINPANEL = "common/prefab/curtainpanel";
	public const string COMMON_PREFAB_DEMAND_ACTIONRESULTPANEL = "common/prefab/demand/actionresultpanel";
	public const string COMMON_PREFAB_DEMAND_ACTIONRESULTPOPPANEL = "common/prefab/demand/actionresultpoppanel";
	/// <summary>
	/// Both the '_' in "actionresultpoppanel_tips" and every '/' become '_' in the identifier, so
	/// the name cannot show which separator the value used. A value
	/// "common/prefab/demand/actionresultpoppanel/tips" would map to this same identifier and fail
	/// to compile as a duplicate member.
	/// </summary>
	public const string COMMON_PREFAB_DEMAND_ACTIONRESULTPOPPANEL_TIPS = "common/prefab/demand/actionresultpoppanel_tips";
	public const string COMMON_PREFAB_FLOATPANEL = "common/prefab/floatpanel";
	public const string COMMON_PREFAB_GAMENOTICEPANEL = "common/prefab/gamenoticepanel";
	/// <summary>
	/// Only the string value is seen at run time; the identifier text is not. Renaming this
	/// constant changes nothing a lookup sees, but editing the value changes the name every caller
	/// passes.
	/// </summary>
	public const string COMMON_PREFAB_GOODSUESED_MOREGOODSUSEDPANEL = "common/prefab/goodsuesed/moregoodsusedpanel";
	public const string COMMON_PREFAB_GRID_LINKTEXT = "common/prefab/grid/linktext";
	public const string COMMON_PREFAB_NEWTABBARPANEL = "common/prefab/newtabbarpanel";
	public const string COMMON_PREFAB_NORMALCONFIRMBOX = "common/prefab/normalconfirmbox";
	public const string COMMON_PREFAB_OTHERPLAYERFORMPANEL = "common/prefab/otherplayerformpanel";
	public const string COMMON_PREFAB_PLAYERUPGRADEEFFECTPANEL = "common/prefab/playerupgradeeffectpanel";
	public const string COMMON_PREFAB_PRODUCE_SPEEDUPPANEL = "common/prefab/produce/speeduppanel";
	public const string COMMON_PREFAB_REPORT_DETECTREPORTPANEL = "common/prefab/report/detectreportpanel";
	public const string COMMON_PREFAB_REPORT_REPORTPANEL = "common/prefab/report/reportpanel";
	public const string COMMON_PREFAB_REPORT_ROBBATTLEREPORTPANEL = "common/prefab/report/robbattlereportpanel";
	public const string COMMON_PREFAB_SYSTEMNOTICEPANEL = "common/prefab/systemnoticepanel";
	public const string COMMON_PREFAB_TIPS_COMMONTIPSPANEL = "common/prefab/tips/commontipspanel";
	/// <summary>
	/// "common/texture/commonui" is a prefix of "common/texture/commonuieffect", just as
	/// ICON_TEXTURE_ICON's value is a prefix of ICON_TEXTURE_ICONEFFECT's. Matching with StartsWith
	/// would pick up both values, while equality picks up only one.
	/// </summary>
	public const string COMMON_TEXTURE_COMMONUI = "common/texture/commonui";
	public const string COMMON_TEXTURE_COMMONUIEFFECT = "common/texture/commonuieffect";
	/// <summary>
	/// The config values have only two segments and no kind folder. For example,
	/// "config/values".Split('/') yields two parts, while "battle/prefab/battler/mark" yields four,
	/// so path-parsing code cannot assume a fixed middle segment.
	/// </summary>
	public const string CONFIG_ITEMMODELINFO = "config/itemmodelinfo";
	public const string CONFIG_ITEMMODELS = "config/itemmodels";
	public const string CONFIG_VALUES = "config/values";
	public const string CREATEROLE_PREFAB_CREATEROLEPANEL = "createrole/prefab/createrolepanel";
	public const string CREATEROLE_PREFAB_PLAYERRENAMEPANEL = "createrole/prefab/playerrenamepanel";
	public const string DAILYLOGIN_PREFAB_DAILYLOGINPANEL = "dailylogin/prefab/dailyloginpanel";
	public const string DRAWEQUIP_PREFAB_DRAWEQUIPPANEL = "drawequip/prefab/drawequippanel";
	public const string DRAWEQUIP_TEXTURE_UI = "drawequip/texture/ui";
	public const string EQUIP_PREFAB_CHIPCHECKEDPANEL = "equip/prefab/chipcheckedpanel";
	public const string EQUIP_PREFAB_EQUIPCHECKEDPANEL = "equip/prefab/equipcheckedpanel";
	public const string EQUIP_PREFAB_EQUIPDECOMPOSEINFOPANEL = "equip/prefab/equipdecomposeinfopanel";
	public const string EQUIP_PREFAB_EQUIPDECOMPOSEPANEL = "equip/prefab/equipdecomposepanel";
	public const string EQUIP_PREFAB_EQUIPGAININFOPANEL = "equip/prefab/equipgaininfopanel";
	public const string EQUIP_PREFAB_EQUIPIMPROVEPANEL = "equip/prefab/equipimprovepanel";
	public const string EQUIP_PREFAB_EQUIPPANEL = "equip/prefab/equippanel";
	public const string EQUIP_PREFAB_EQUIPSTORAGEPANEL = "equip/prefab/equipstoragepanel";
	public const string ESCORT_PREFAB_ESCORTGAINRECORDPANEL = "escort/prefab/escortgainrecordpanel";
	public const string ESCORT_PREFAB_ESCORTPANEL = "escort/prefab/escortpanel";
	public const string ESCORT_PREFAB_ESCORTROBPANEL = "escort/prefab/escortrobpanel";
	public const string ESCORT_PREFAB_ESCORTSELECTCARPANEL = "escort/prefab/escortselectcarpanel";
	public const string ESCORT_PREFAB_ESCORTSELECTHELPPANEL = "escort/prefab/escortselecthelppanel";
	public const string ESCORT_PREFAB_ESCORTSETHELPPANEL = "escort/prefab/escortsethelppanel";
	public const string FORM_PREFAB_DEFENDFORMPANEL = "form/prefab/defendformpanel";
	public const string FORM_PREFAB_FORMPANEL = "form/prefab/formpanel";
	public const string FRIEND_PREFAB_FRIENDPANEL = "friend/prefab/friendpanel";
	public const string GAIN_PREFAB_GAINPANEL = "gain/prefab/gainpanel";
	public const string GAMEENTRY_PREFAB_DEVGAMEENTRYPANEL = "gameentry/prefab/devgameentrypanel";
	public const string GAMEENTRY_PREFAB_GAMEENTRYPANEL = "gameentry/prefab/gameentrypanel";
	/// <summary>
	/// This value and "battle/prefab/battleloadingpanel" are different entries in different feature
	/// folders. Code that needs one of them must pass the full path.
	/// </summary>
	public const string GAMEENTRY_PREFAB_LOADINGPANEL = "gameentry/prefab/loadingpanel";
	public const string GAMEENTRY_PREFAB_PFTOKENPANEL = "gameentry/prefab/pftokenpanel";
	public const string GAMEENTRY_PREFAB_SELECTSERVERPANEL = "gameentry/prefab/selectserverpanel";
	public const string GAMEENTRY_TEXTURE_ENTRY = "gameentry/texture/entry";
	public const string GENERAL_PREFAB_GENERALBOXPANEL = "general/prefab/generalboxpanel";
	public const string GENERAL_PREFAB_GENERALCHIPPANEL = "general/prefab/generalchippanel";
	public const string GENERAL_PREFAB_GENERALPANEL = "general/prefab/generalpanel";
	public const string GENERAL_PREFAB_GENERALPROMOTEPANEL = "general/prefab/generalpromotepanel";
	public const string GRANDCOUNCIL_PREFAB_GRANDCOUNCILPANEL = "grandcouncil/prefab/grandcouncilpanel";
	/// <summary>
	/// The groupwar folder declares the same 24 battler suffixes as the battle folder, but under
	/// its own top folder. The two sets are therefore distinct values, and editing one set's
	/// constants leaves the other set unchanged.
	/// </summary>
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_110011 = "groupwar/prefab/battler/battler_110011";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_110021 = "groupwar/prefab/battler/battler_110021";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_110031 = "groupwar/prefab/battler/battler_110031";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_110041 = "groupwar/prefab/battler/battler_110041";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_11011 = "groupwar/prefab/battler/battler_11011";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_11021 = "groupwar/prefab/battler/battler_11021";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_11031 = "groupwar/prefab/battler/battler_11031";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_11041 = "groupwar/prefab/battler/battler_11041";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_12011 = "groupwar/prefab/battler/battler_12011";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_12021 = "groupwar/prefab/battler/battler_12021";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_12031 = "groupwar/prefab/battler/battler_12031";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_12041 = "groupwar/prefab/battler/battler_12041";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_13011 = "groupwar/prefab/battler/battler_13011";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_13021 = "groupwar/prefab/battler/battler_13021";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_13031 = "groupwar/prefab/battler/battler_13031";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_13041 = "groupwar/prefab/battler/battler_13041";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_14011 = "groupwar/prefab/battler/battler_14011";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_14021 = "groupwar/prefab/battler/battler_14021";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_14031 = "groupwar/prefab/battler/battler_14031";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_14041 = "groupwar/prefab/battler/battler_14041";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_15011 = "groupwar/prefab/battler/battler_15011";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_15021 = "groupwar/prefab/battler/battler_15021";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_15031 = "groupwar/prefab/battler/battler_15031";
	public const string GROUPWAR_PREFAB_BATTLER_BATTLER_15041 = "groupwar/prefab/battler/battler_15041";
	/// <summary>
	/// The value "groupwar/prefab/groupwarpanel" follows the groupwar battler entries because 'b'
	/// in "battler/" sorts below 'g' at the first differing character after "prefab/".
	/// </summary>
	public const string GROUPWAR_PREFAB_GROUPWARPANEL = "groupwar/prefab/groupwarpanel";
	public const string GUIDE_PREFAB_GUIDEASSISTANTPANEL = "guide/prefab/guideassistantpanel";
	public const string GUIDE_PREFAB_GUIDEBLACKCURTAINPANEL = "guide/prefab/guideblackcurtainpanel";
	public const string GUIDE_PREFAB_GUIDEFOCUSPANEL = "guide/prefab/guidefocuspanel";
	public const string GUIDE_PREFAB_GUIDESKIPPANEL = "guide/prefab/guideskippanel";
	public const string HELP_PREFAB_ASSISTANTPANEL = "help/prefab/assistantpanel";
	public const string HELP_PREFAB_HELPPANEL = "help/prefab/helppanel";
	public const string HOME_PREFAB_HOMEPANEL = "home/prefab/homepanel";
	/// <summary>
	/// All 14 icon constants are texture entries with no prefab counterpart. Their final segments
	/// end in "icon" except "iconeffect", so a suffix check for "icon" does not select every entry
	/// in this folder.
	/// </summary>
	public const string ICON_TEXTURE_BUILDINGICON = "icon/texture/buildingicon";
	public const string ICON_TEXTURE_CAMPAIGNICON = "icon/texture/campaignicon";
	public const string ICON_TEXTURE_CAPACITYICON = "icon/texture/capacityicon";
	public const string ICON_TEXTURE_CARICON = "icon/texture/caricon";
	public const string ICON_TEXTURE_GENERALICON = "icon/texture/generalicon";
	public const string ICON_TEXTURE_GOODSICON = "icon/texture/goodsicon";
	public const string ICON_TEXTURE_HEADICON = "icon/texture/headicon";
	public const string ICON_TEXTURE_ICON = "icon/texture/icon";
	public const string ICON_TEXTURE_ICONEFFECT = "icon/texture/iconeffect";
	public const string ICON_TEXTURE_MISSIONICON = "icon/texture/missionicon";
	public const string ICON_TEXTURE_RESOURCEICON = "icon/texture/resourceicon";
	public const string ICON_TEXTURE_SCIENCEICON = "icon/texture/scienceicon";
	public const string ICON_TEXTURE_SKILLICON = "icon/texture/skillicon";
	public const string ICON_TEXTURE_SOLDIERICON = "icon/texture/soldiericon";
	/// <summary>
	/// The legion, legioncampaign, legiontech and legionwelfare values are four separate top
	/// folders, not subfolders of legion. A prefix test on "legion" matches all of them, while
	/// "legion/" matches only the nine legion entries.
	/// </summary>
	public const string LEGION_PREFAB_LEGIONARRANGEPANEL = "legion/prefab/legionarrangepanel";
	public const string LEGION_PREFAB_LEGIONCHECKPANEL = "legion/prefab/legioncheckpanel";
	public const string LEGION_PREFAB_LEGIONCREATEPANEL = "legion/prefab/legioncreatepanel";
	public const string LEGION_PREFAB_LEGIONDISMISSPANEL = "legion/prefab/legiondismisspanel";
	public const string LEGION_PREFAB_LEGIONINTRODUCTIONPANEL = "legion/prefab/legionintroductionpanel";
	public const string LEGION_PREFAB_LEGIONMEMBERCHECKPANEL = "legion/prefab/legionmembercheckpanel";
	public const string LEGION_PREFAB_LEGIONPANEL = "legion/prefab/legionpanel";
	public const string LEGION_PREFAB_LEGIONSETTINGPANEL = "legion/prefab/legionsettingpanel";
	public const string LEGION_PREFAB_LEGIONSHOPPANEL = "legion/prefab/legionshoppanel";
	public const string LEGIONCAMPAIGN_PREFAB_LEGIONCAMPAIGNPANEL = "legioncampaign/prefab/legioncampaignpanel";
	public const string LEGIONTECH_PREFAB_LEGIONTECHINFOPANEL = "legiontech/prefab/legiontechinfopanel";
	public const string LEGIONTECH_PREFAB_LEGIONTECHPANEL = "legiontech/prefab/legiontechpanel";
	public const string LEGIONWELFARE_PREFAB_BATTLEWELFAREALLOCATIONPANEL = "legionwelfare/prefab/battlewelfareallocationpanel";
	public const string LEGIONWELFARE_PREFAB_DAILYWELFAREINFOPANEL = "legionwelfare/prefab/dailywelfareinfopanel";
	public const string LEGIONWELFARE_PREFAB_LEGIONACTIVERANKPANEL = "legionwelfare/prefab/legionactiverankpanel";
	public const string LEGIONWELFARE_PREFAB_LEGIONWELFAREPANEL = "legionwelfare/prefab/legionwelfarepanel";
	public const string MAIL_PREFAB_MAILAWARDPANEL = "mail/prefab/mailawardpanel";
	public const string MAIL_PREFAB_MAILPANEL = "mail/prefab/mailpanel";
	public const string MAIL_PREFAB_MAILREADPANEL = "mail/prefab/mailreadpanel";
	public const string MAIL_PREFAB_MAILREPORTPANEL = "mail/prefab/mailreportpanel";
	public const string MAIL_PREFAB_MAILWRITEPANEL = "mail/prefab/mailwritepanel";
	public const string MANUFACTURE_PREFAB_MANUFACTUREPANEL = "manufacture/prefab/manufacturepanel";
	public const string MANUFACTURE_PREFAB_MANUFACTUREPRODUCEPANEL = "manufacture/prefab/manufactureproducepanel";
	public const string MISSION_PREFAB_ACHAWARDMISSIONPANEL = "mission/prefab/achawardmissionpanel";
	public const string MISSION_PREFAB_DAILYPROGRESSMISSIONPANEL = "mission/prefab/dailyprogressmissionpanel";
	public const string MISSION_PREFAB_MISSIONPANEL = "mission/prefab/missionpanel";
	public const string MISSION_PREFAB_MISSIONTIPPANEL = "mission/prefab/missiontippanel";
	public const string NOVICEPACKS_PREFAB_NOVICEPACKSPANEL = "novicepacks/prefab/novicepackspanel";
	public const string OPTIONS_PREFAB_CONTACTPANEL = "options/prefab/contactpanel";
	public const string OPTIONS_PREFAB_GAMESETTINGSPANEL = "options/prefab/gamesettingspanel";
	public const string OPTIONS_PREFAB_HEADSETTINGSPANEL = "options/prefab/headsettingspanel";
	public const string OPTIONS_PREFAB_OPTIONSPANEL = "options/prefab/optionspanel";
	public const string OPTIONS_PREFAB_USEGIFTCARDPANEL = "options/prefab/usegiftcardpanel";
	public const string OSACTIVITY_PREFAB_OSACTIVITYBOXAWARDPANEL = "osactivity/prefab/osactivityboxawardpanel";
	public const string OSACTIVITY_PREFAB_OSACTIVITYDETAILPANEL = "osactivity/prefab/osactivitydetailpanel";
	public const string OSACTIVITY_PREFAB_OSACTIVITYPANEL = "osactivity/prefab/osactivitypanel";
	public const string OSACTIVITY_PREFAB_OSRANKPANEL = "osactivity/prefab/osrankpanel";
	public const string PACKAGES_PREFAB_GOODSUSEDPANEL = "packages/prefab/goodsusedpanel";
	public const string PACKAGES_PREFAB_PACKAGESPANEL = "packages/prefab/packagespanel";
	public const string PARADEGROUND_PREFAB_PARADEGROUNDPANEL = "paradeground/prefab/paradegroundpanel";
	public const string PAYPLAN_PREFAB_PAIDBACKPANEL = "payplan/prefab/paidbackpanel";
	public const string PAYPLAN_PREFAB_PAYPLANPANEL = "payplan/prefab/payplanpanel";
	/// <summary>
	/// Not every prefab value ends in "panel": this one, "common/prefab/grid/linktext",
	/// "common/prefab/normalconfirmbox" and "battle/prefab/battler/mark" do not. Code that derives
	/// or filters panel names by that suffix would skip these entries.
	/// </summary>
	public const string PLAYER_PREFAB_PEAKEDNESSDATATIP = "player/prefab/peakednessdatatip";
	public const string PLAYER_PREFAB_PLAYERINFOPANEL = "player/prefab/playerinfopanel";
	public const string PLAYER_PREFAB_PLAYERPRESTIGEPANEL = "player/prefab/playerprestigepanel";
	public const string PLAYER_PREFAB_PLAYERPROSPERITYPANEL = "player/prefab/playerprosperitypanel";
	public const string PLAYER_PREFAB_PLAYERUPGRADECONTENTPANEL = "player/prefab/playerupgradecontentpanel";
	public const string PLAYER_PREFAB_POWERPANEL = "player/prefab/powerpanel";
	public const string RANK_PREFAB_RANKPANEL = "rank/prefab/rankpanel";
	public const string ROLESKILL_PREFAB_ROLESKILLINFOPANEL = "roleskill/prefab/roleskillinfopanel";
	public const string SHOP_PREFAB_SHOPGOODSBUYPANEL = "shop/prefab/shopgoodsbuypanel";
	public const string SHOP_PREFAB_SHOPPANEL = "shop/prefab/shoppanel";
	public const string TIMEAWARD_PREFAB_TIMEAWARDPANEL = "timeaward/prefab/timeawardpanel";
	public const string TREASURE_PREFAB_TREASUREPANEL = "treasure/prefab/treasurepanel";
	public const string TROOP_PREFAB_TROOPDETAILSPANEL = "troop/prefab/troopdetailspanel";
	public const string TROOP_PREFAB_TROOPFORMPANEL = "troop/prefab/troopformpanel";
	public const string TROOP_PREFAB_TROOPPANEL = "troop/prefab/trooppanel";
	public const string TROOP_PREFAB_TROOPSOLDIERSELECTPANEL = "troop/prefab/troopsoldierselectpanel";
	public const string VIP_PREFAB_FIRSTCHARGEPANEL = "vip/prefab/firstchargepanel";
	public const string VIP_PREFAB_VIPPANEL = "vip/prefab/vippanel";
	public const string VIP_TEXTURE_VIPUI = "vip/texture/vipui";
	public const string WAREHOUSERESERVE_PREFAB_WAREHOUSERESERVEPANEL = "warehousereserve/prefab/warehousereservepanel";
	public const string WAREHOUSERESERVE_PREFAB_WRTIPPANEL = "warehousereserve/prefab/wrtippanel";
	public const string WORLD_PREFAB_BEROBBEDPANEL = "world/prefab/berobbedpanel";
	public const string WORLD_PREFAB_CAPITALATTACKEDPANEL = "world/prefab/capitalattackedpanel";
	public const string WORLD_PREFAB_CAPITALATTACKLISTPANEL = "world/prefab/capitalattacklistpanel";
	public const string WORLD_PREFAB_CAPITALPANEL = "world/prefab/capitalpanel";
	public const string WORLD_PREFAB_CAPITALSTATIONLISTPANEL = "world/prefab/capitalstationlistpanel";
	public const string WORLD_PREFAB_CITYSTATIONPANEL = "world/prefab/citystationpanel";
	public const string WORLD_PREFAB_MARKINFOPANEL = "world/prefab/markinfopanel";
	public const string WORLD_PREFAB_MINEINFOPANEL = "world/prefab/mineinfopanel";
	public const string WORLD_PREFAB_RUINERINFOPANEL = "world/prefab/ruinerinfopanel";
	public const string WORLD_PREFAB_WORLDPANEL = "world/prefab/worldpanel";
	/// <summary>
	/// The world textures sit in subfolders (avatar, buildings, maincity, ornamental, overseas).
	/// Each value therefore has four segments, and the identifier carries the subfolder as its
	/// third part.
	/// </summary>
	public const string WORLD_TEXTURE_AVATAR_WORLDAVATAR = "world/texture/avatar/worldavatar";
	public const string WORLD_TEXTURE_BUILDINGS_BUILDINGS = "world/texture/buildings/buildings";
	/// <summary>
	/// "world/texture/maincity/bg" and "world/texture/overseas/bg" differ only in the folder before
	/// "bg". This mirrors the shared "ui" segment noted for activity, and only the full path
	/// identifies the entry.
	/// </summary>
	public const string WORLD_TEXTURE_MAINCITY_BG = "world/texture/maincity/bg";
	public const string WORLD_TEXTURE_ORNAMENTAL_ORNAMENTAL = "world/texture/ornamental/ornamental";
	/// <summary>
	/// "ornamental2" follows "ornamental" because, when one text is a prefix of the other, ordinal
	/// order puts the shorter one first.
	/// </summary>
	public const string WORLD_TEXTURE_ORNAMENTAL_ORNAMENTAL2 = "world/texture/ornamental/ornamental2";
	public const string WORLD_TEXTURE_OVERSEAS_BG = "world/texture/overseas/bg";
	public const string WORLD_TEXTURE_OVERSEAS_PLACE = "world/texture/overseas/place";
	public const string WORLD_TEXTURE_OVERSEAS_SMALLMAP = "world/texture/overseas/smallmap";
	/// <summary>
	/// This is the last declared constant, and the abNames array ends with the same entry, so the
	/// two lists close together.
	/// </summary>
	public const string WORLD_TEXTURE_OVERSEAS_TRAVELROUTE = "world/texture/overseas/travelroute";

	/// <summary>
	/// The array holds 302 entries for the 302 constants above, each listed once in declaration
	/// order. A constant added above but not here can still be used by name, but it will be missing
	/// from ABNames. The array is built by the type's static initializer, which use of the
	/// constants alone does not trigger, since their values are compiled into callers. The trailing
	/// comma after the last element is allowed by C# initializer syntax.
	/// </summary>
	private static string[] abNames = 
	{
		ACADEME_PREFAB_ACADEMEPANEL,
		ACADEME_PREFAB_ACADEMETECHINFOPANEL,
		ACTIVITY_PREFAB_ACTIVITYPANEL,
		ACTIVITY_PREFAB_ACTIVITYPERIODPANEL,
		ACTIVITY_PREFAB_ACTIVITYPOPRANKPANEL,
		ACTIVITY_PREFAB_ACTIVITYSOLDIERDIALREWARDPANEL,
		ACTIVITY_TEXTURE_UI,
		AUDIO_PREFAB_BGM_BATTLE_101,
		AUDIO_PREFAB_BGM_BATTLEFAIL_102,
		AUDIO_PREFAB_BGM_BATTLEWIN_103,
		AUDIO_PREFAB_BGM_MAINCITY_104,
		AUDIO_PREFAB_EFFECT_BATTLE_DUN_301,
		AUDIO_PREFAB_EFFECT_BATTLE_GONG_302,
		AUDIO_PREFAB_EFFECT_BATTLE_GUANGZHU_303,
		AUDIO_PREFAB_EFFECT_BATTLE_QI_304,
		AUDIO_PREFAB_EFFECT_BATTLE_QIANG_305,
		AUDIO_PREFAB_EFFECT_UI_CHALLENGE_201,
		AUDIO_PREFAB_EFFECT_UI_CLICK_202,
		AUDIO_PREFAB_EFFECT_UI_CLOSEUI_203,
		AUDIO_PREFAB_EFFECT_UI_CREATE_204,
		AUDIO_PREFAB_EFFECT_UI_ENTER_205,
		AUDIO_PREFAB_EFFECT_UI_EVOLVE_217,
		AUDIO_PREFAB_EFFECT_UI_FLIP_206,
		AUDIO_PREFAB_EFFECT_UI_OPENUI_207,
		AUDIO_PREFAB_EFFECT_UI_RAISE_215,
		AUDIO_PREFAB_EFFECT_UI_RECEIVE_208,
		AUDIO_PREFAB_EFFECT_UI_RETURN_209,
		AUDIO_PREFAB_EFFECT_UI_RISINGSTAR_219,
		AUDIO_PREFAB_EFFECT_UI_SOLD_210,
		AUDIO_PREFAB_EFFECT_UI_SPEEDUP_221,
		AUDIO_PREFAB_EFFECT_UI_STAR_220,
		AUDIO_PREFAB_EFFECT_UI_STRENGTHEN_218,
		AUDIO_PREFAB_EFFECT_UI_SWEEP_211,
		AUDIO_PREFAB_EFFECT_UI_SWITCH_214,
		AUDIO_PREFAB_EFFECT_UI_TABLE_212,
		AUDIO_PREFAB_EFFECT_UI_TURNPAGE_213,
		AUDIO_PREFAB_EFFECT_UI_UPDATE_216,
		BARRACKS_PREFAB_BARRACKSPANEL,
		BARRACKS_PREFAB_BARRACKSPRODUCEPANEL,
		BARRACKS_PREFAB_BARRACKSSOLDIERINFOPANEL,
		BATTLE_PREFAB_BATTLELOADINGPANEL,
		BATTLE_PREFAB_BATTLEPANEL,
		BATTLE_PREFAB_BATTLER_BATTLER_110011,
		BATTLE_PREFAB_BATTLER_BATTLER_110021,
		BATTLE_PREFAB_BATTLER_BATTLER_110031,
		BATTLE_PREFAB_BATTLER_BATTLER_110041,
		BATTLE_PREFAB_BATTLER_BATTLER_11011,
		BATTLE_PREFAB_BATTLER_BATTLER_11021,
		BATTLE_PREFAB_BATTLER_BATTLER_11031,
		BATTLE_PREFAB_BATTLER_BATTLER_11041,
		BATTLE_PREFAB_BATTLER_BATTLER_12011,
		BATTLE_PREFAB_BATTLER_BATTLER_12021,
		BATTLE_PREFAB_BATTLER_BATTLER_12031,
		BATTLE_PREFAB_BATTLER_BATTLER_12041,
		BATTLE_PREFAB_BATTLER_BATTLER_13011,
		BATTLE_PREFAB_BATTLER_BATTLER_13021,
		BATTLE_PREFAB_BATTLER_BATTLER_13031,
		BATTLE_PREFAB_BATTLER_BATTLER_13041,
		BATTLE_PREFAB_BATTLER_BATTLER_14011,
		BATTLE_PREFAB_BATTLER_BATTLER_14021,
		BATTLE_PREFAB_BATTLER_BATTLER_14031,
		BATTLE_PREFAB_BATTLER_BATTLER_14041,
		BATTLE_PREFAB_BATTLER_BATTLER_15011,
		BATTLE_PREFAB_BATTLER_BATTLER_15021,
		BATTLE_PREFAB_BATTLER_BATTLER_15031,
		BATTLE_PREFAB_BATTLER_BATTLER_15041,
		BATTLE_PREFAB_BATTLER_GENERALAVATAR,
		BATTLE_PREFAB_BATTLER_MARK,
		BATTLE_PREFAB_BATTLERESULTPANEL,
		BATTLE_PREFAB_EFFECT_1011,
		BATTLE_PREFAB_EFFECT_1012,
		BATTLE_PREFAB_EFFECT_1021,
		BATTLE_PREFAB_EFFECT_1031,
		BATTLE_PREFAB_EFFECT_1041,
		BATTLE_PREFAB_EFFECT_2011,
		BATTLE_PREFAB_EFFECT_2021,
		BATTLE_PREFAB_EFFECT_2061,
		BATTLE_PREFAB_EFFECT_2071,
		BATTLE_PREFAB_EFFECT_2081,
		BATTLE_PREFAB_EFFECT_2091,
		BATTLE_PREFAB_EFFECT_2101,
		BATTLE_PREFAB_EFFECT_2121,
		BATTLE_PREFAB_EFFECT_2131,
		BATTLE_PREFAB_EFFECT_MARK,
		BATTLE_PREFAB_EFFECT_TESTEFFECT,
		BATTLE_TEXTURE_AVATAR_AVATAR_01,
		BATTLE_TEXTURE_BG_BG_001,
		BATTLE_TEXTURE_EFFECT_EFFECT,
		BATTLE_TEXTURE_SKILL_SKILL,
		BATTLE_TEXTURE_UI_LOADINGUI,
		BATTLE_TEXTURE_UI_UI,
		BUILDING_PREFAB_BUILDINGINFOPANEL,
		BUILDING_PREFAB_BUILDINGUPGRADEPANEL,
		CAMPAIGN_PREFAB_CAMPAIGNPANEL,
		CAMPAIGNMAP_PREFAB_CAMPAIGNHANGUPPANEL,
		CAMPAIGNMAP_PREFAB_CAMPAIGNMAPCHALLENGEPANEL,
		CAMPAIGNMAP_PREFAB_CAMPAIGNMAPPANEL,
		CAMPAIGNMAP_PREFAB_CAMPAIGNREWARDPANEL,
		CAMPAIGNMAP_TEXTURE_MAP_001,
		CAPITALWAR_PREFAB_CAPITALWARINFOPANEL,
		CAPITALWAR_PREFAB_CAPITALWARPANEL,
		CAPITALWAR_PREFAB_CAPITALWARREADYPANEL,
		CHAT_PREFAB_CHATPANEL,
		CHAT_PREFAB_CHATSHIELDPANEL,
		COLISEUM_PREFAB_COLISEUMPANEL,
		COLISEUM_PREFAB_COLISEUMRECORDPANEL,
		COLISEUM_PREFAB_COLISEUMREPORTPANEL,
		COLISEUM_PREFAB_COLISEUMREWARDPANEL,
		COLISEUM_PREFAB_COLISEUMSHOPPANEL,
		COMMON_PREFAB_BLACKCURTAINPANEL,
		COMMON_PREFAB_COMMONDESCPANEL,
		COMMON_PREFAB_COMMONGAINGENERALPANEL,
		COMMON_PREFAB_COMMONLOCKPANEL,
		COMMON_PREFAB_COMMONOPERATIONPROMPTPANEL,
		COMMON_PREFAB_COMMONPLAYERINFOPANEL,
		COMMON_PREFAB_COMMONSADESCPANEL,
		COMMON_PREFAB_COMMONSELECTPLAYERPANEL,
		COMMON_PREFAB_CURTAINPANEL,
		COMMON_PREFAB_DEMAND_ACTIONRESULTPANEL,
		COMMON_PREFAB_DEMAND_ACTIONRESULTPOPPANEL,
		COMMON_PREFAB_DEMAND_ACTIONRESULTPOPPANEL_TIPS,
		COMMON_PREFAB_FLOATPANEL,
		COMMON_PREFAB_GAMENOTICEPANEL,
		COMMON_PREFAB_GOODSUESED_MOREGOODSUSEDPANEL,
		COMMON_PREFAB_GRID_LINKTEXT,
		COMMON_PREFAB_NEWTABBARPANEL,
		COMMON_PREFAB_NORMALCONFIRMBOX,
		COMMON_PREFAB_OTHERPLAYERFORMPANEL,
		COMMON_PREFAB_PLAYERUPGRADEEFFECTPANEL,
		COMMON_PREFAB_PRODUCE_SPEEDUPPANEL,
		COMMON_PREFAB_REPORT_DETECTREPORTPANEL,
		COMMON_PREFAB_REPORT_REPORTPANEL,
		COMMON_PREFAB_REPORT_ROBBATTLEREPORTPANEL,
		COMMON_PREFAB_SYSTEMNOTICEPANEL,
		COMMON_PREFAB_TIPS_COMMONTIPSPANEL,
		COMMON_TEXTURE_COMMONUI,
		COMMON_TEXTURE_COMMONUIEFFECT,
		CONFIG_ITEMMODELINFO,
		CONFIG_ITEMMODELS,
		CONFIG_VALUES,
		CREATEROLE_PREFAB_CREATEROLEPANEL,
		CREATEROLE_PREFAB_PLAYERRENAMEPANEL,
		DAILYLOGIN_PREFAB_DAILYLOGINPANEL,
		DRAWEQUIP_PREFAB_DRAWEQUIPPANEL,
		DRAWEQUIP_TEXTURE_UI,
		EQUIP_PREFAB_CHIPCHECKEDPANEL,
		EQUIP_PREFAB_EQUIPCHECKEDPANEL,
		EQUIP_PREFAB_EQUIPDECOMPOSEINFOPANEL,
		EQUIP_PREFAB_EQUIPDECOMPOSEPANEL,
		EQUIP_PREFAB_EQUIPGAININFOPANEL,
		EQUIP_PREFAB_EQUIPIMPROVEPANEL,
		EQUIP_PREFAB_EQUIPPANEL,
		EQUIP_PREFAB_EQUIPSTORAGEPANEL,
		ESCORT_PREFAB_ESCORTGAINRECORDPANEL,
		ESCORT_PREFAB_ESCORTPANEL,
		ESCORT_PREFAB_ESCORTROBPANEL,
		ESCORT_PREFAB_ESCORTSELECTCARPANEL,
		ESCORT_PREFAB_ESCORTSELECTHELPPANEL,
		ESCORT_PREFAB_ESCORTSETHELPPANEL,
		FORM_PREFAB_DEFENDFORMPANEL,
		FORM_PREFAB_FORMPANEL,
		FRIEND_PREFAB_FRIENDPANEL,
		GAIN_PREFAB_GAINPANEL,
		GAMEENTRY_PREFAB_DEVGAMEENTRYPANEL,
		GAMEENTRY_PREFAB_GAMEENTRYPANEL,
		GAMEENTRY_PREFAB_LOADINGPANEL,
		GAMEENTRY_PREFAB_PFTOKENPANEL,
		GAMEENTRY_PREFAB_SELECTSERVERPANEL,
		GAMEENTRY_TEXTURE_ENTRY,
		GENERAL_PREFAB_GENERALBOXPANEL,
		GENERAL_PREFAB_GENERALCHIPPANEL,
		GENERAL_PREFAB_GENERALPANEL,
		GENERAL_PREFAB_GENERALPROMOTEPANEL,
		GRANDCOUNCIL_PREFAB_GRANDCOUNCILPANEL,
		GROUPWAR_PREFAB_BATTLER_BATTLER_110011,
		GROUPWAR_PREFAB_BATTLER_BATTLER_110021,
		GROUPWAR_PREFAB_BATTLER_BATTLER_110031,
		GROUPWAR_PREFAB_BATTLER_BATTLER_110041,
		GROUPWAR_PREFAB_BATTLER_BATTLER_11011,
		GROUPWAR_PREFAB_BATTLER_BATTLER_11021,
		GROUPWAR_PREFAB_BATTLER_BATTLER_11031,
		GROUPWAR_PREFAB_BATTLER_BATTLER_11041,
		GROUPWAR_PREFAB_BATTLER_BATTLER_12011,
		GROUPWAR_PREFAB_BATTLER_BATTLER_12021,
		GROUPWAR_PREFAB_BATTLER_BATTLER_12031,
		GROUPWAR_PREFAB_BATTLER_BATTLER_12041,
		GROUPWAR_PREFAB_BATTLER_BATTLER_13011,
		GROUPWAR_PREFAB_BATTLER_BATTLER_13021,
		GROUPWAR_PREFAB_BATTLER_BATTLER_13031,
		GROUPWAR_PREFAB_BATTLER_BATTLER_13041,
		GROUPWAR_PREFAB_BATTLER_BATTLER_14011,
		GROUPWAR_PREFAB_BATTLER_BATTLER_14021,
		GROUPWAR_PREFAB_BATTLER_BATTLER_14031,
		GROUPWAR_PREFAB_BATTLER_BATTLER_14041,
		GROUPWAR_PREFAB_BATTLER_BATTLER_15011,
		GROUPWAR_PREFAB_BATTLER_BATTLER_15021,
		GROUPWAR_PREFAB_BATTLER_BATTLER_15031,
		GROUPWAR_PREFAB_BATTLER_BATTLER_15041,
		GROUPWAR_PREFAB_GROUPWARPANEL,
		GUIDE_PREFAB_GUIDEASSISTANTPANEL,
		GUIDE_PREFAB_GUIDEBLACKCURTAINPANEL,
		GUIDE_PREFAB_GUIDEFOCUSPANEL,
		GUIDE_PREFAB_GUIDESKIPPANEL,
		HELP_PREFAB_ASSISTANTPANEL,
		HELP_PREFAB_HELPPANEL,
		HOME_PREFAB_HOMEPANEL,
		ICON_TEXTURE_BUILDINGICON,
		ICON_TEXTURE_CAMPAIGNICON,
		ICON_TEXTURE_CAPACITYICON,
		ICON_TEXTURE_CARICON,
		ICON_TEXTURE_GENERALICON,
		ICON_TEXTURE_GOODSICON,
		ICON_TEXTURE_HEADICON,
		ICON_TEXTURE_ICON,
		ICON_TEXTURE_ICONEFFECT,
		ICON_TEXTURE_MISSIONICON,
		ICON_TEXTURE_RESOURCEICON,
		ICON_TEXTURE_SCIENCEICON,
		ICON_TEXTURE_SKILLICON,
		ICON_TEXTURE_SOLDIERICON,
		LEGION_PREFAB_LEGIONARRANGEPANEL,
		LEGION_PREFAB_LEGIONCHECKPANEL,
		LEGION_PREFAB_LEGIONCREATEPANEL,
		LEGION_PREFAB_LEGIONDISMISSPANEL,
		LEGION_PREFAB_LEGIONINTRODUCTIONPANEL,
		LEGION_PREFAB_LEGIONMEMBERCHECKPANEL,
		LEGION_PREFAB_LEGIONPANEL,
		LEGION_PREFAB_LEGIONSETTINGPANEL,
		LEGION_PREFAB_LEGIONSHOPPANEL,
		LEGIONCAMPAIGN_PREFAB_LEGIONCAMPAIGNPANEL,
		LEGIONTECH_PREFAB_LEGIONTECHINFOPANEL,
		LEGIONTECH_PREFAB_LEGIONTECHPANEL,
		LEGIONWELFARE_PREFAB_BATTLEWELFAREALLOCATIONPANEL,
		LEGIONWELFARE_PREFAB_DAILYWELFAREINFOPANEL,
		LEGIONWELFARE_PREFAB_LEGIONACTIVERANKPANEL,
		LEGIONWELFARE_PREFAB_LEGIONWELFAREPANEL,
		MAIL_PREFAB_MAILAWARDPANEL,
		MAIL_PREFAB_MAILPANEL,
		MAIL_PREFAB_MAILREADPANEL,
		MAIL_PREFAB_MAILREPORTPANEL,
		MAIL_PREFAB_MAILWRITEPANEL,
		MANUFACTURE_PREFAB_MANUFACTUREPANEL,
		MANUFACTURE_PREFAB_MANUFACTUREPRODUCEPANEL,
		MISSION_PREFAB_ACHAWARDMISSIONPANEL,
		MISSION_PREFAB_DAILYPROGRESSMISSIONPANEL,
		MISSION_PREFAB_MISSIONPANEL,
		MISSION_PREFAB_MISSIONTIPPANEL,
		NOVICEPACKS_PREFAB_NOVICEPACKSPANEL,
		OPTIONS_PREFAB_CONTACTPANEL,
		OPTIONS_PREFAB_GAMESETTINGSPANEL,
		OPTIONS_PREFAB_HEADSETTINGSPANEL,
		OPTIONS_PREFAB_OPTIONSPANEL,
		OPTIONS_PREFAB_USEGIFTCARDPANEL,
		OSACTIVITY_PREFAB_OSACTIVITYBOXAWARDPANEL,
		OSACTIVITY_PREFAB_OSACTIVITYDETAILPANEL,
		OSACTIVITY_PREFAB_OSACTIVITYPANEL,
		OSACTIVITY_PREFAB_OSRANKPANEL,
		PACKAGES_PREFAB_GOODSUSEDPANEL,
		PACKAGES_PREFAB_PACKAGESPANEL,
		PARADEGROUND_PREFAB_PARADEGROUNDPANEL,
		PAYPLAN_PREFAB_PAIDBACKPANEL,
		PAYPLAN_PREFAB_PAYPLANPANEL,
		PLAYER_PREFAB_PEAKEDNESSDATATIP,
		PLAYER_PREFAB_PLAYERINFOPANEL,
		PLAYER_PREFAB_PLAYERPRESTIGEPANEL,
		PLAYER_PREFAB_PLAYERPROSPERITYPANEL,
		PLAYER_PREFAB_PLAYERUPGRADECONTENTPANEL,
		PLAYER_PREFAB_POWERPANEL,
		RANK_PREFAB_RANKPANEL,
		ROLESKILL_PREFAB_ROLESKILLINFOPANEL,
		SHOP_PREFAB_SHOPGOODSBUYPANEL,
		SHOP_PREFAB_SHOPPANEL,
		TIMEAWARD_PREFAB_TIMEAWARDPANEL,
		TREASURE_PREFAB_TREASUREPANEL,
		TROOP_PREFAB_TROOPDETAILSPANEL,
		TROOP_PREFAB_TROOPFORMPANEL,
		TROOP_PREFAB_TROOPPANEL,
		TROOP_PREFAB_TROOPSOLDIERSELECTPANEL,
		VIP_PREFAB_FIRSTCHARGEPANEL,
		VIP_PREFAB_VIPPANEL,
		VIP_TEXTURE_VIPUI,
		WAREHOUSERESERVE_PREFAB_WAREHOUSERESERVEPANEL,
		WAREHOUSERESERVE_PREFAB_WRTIPPANEL,
		WORLD_PREFAB_BEROBBEDPANEL,
		WORLD_PREFAB_CAPITALATTACKEDPANEL,
		WORLD_PREFAB_CAPITALATTACKLISTPANEL,
		WORLD_PREFAB_CAPITALPANEL,
		WORLD_PREFAB_CAPITALSTATIONLISTPANEL,
		WORLD_PREFAB_CITYSTATIONPANEL,
		WORLD_PREFAB_MARKINFOPANEL,
		WORLD_PREFAB_MINEINFOPANEL,
		WORLD_PREFAB_RUINERINFOPANEL,
		WORLD_PREFAB_WORLDPANEL,
		WORLD_TEXTURE_AVATAR_WORLDAVATAR,
		WORLD_TEXTURE_BUILDINGS_BUILDINGS,
		WORLD_TEXTURE_MAINCITY_BG,
		WORLD_TEXTURE_ORNAMENTAL_ORNAMENTAL,
		WORLD_TEXTURE_ORNAMENTAL_ORNAMENTAL2,
		WORLD_TEXTURE_OVERSEAS_BG,
		WORLD_TEXTURE_OVERSEAS_PLACE,
		WORLD_TEXTURE_OVERSEAS_SMALLMAP,
		WORLD_TEXTURE_OVERSEAS_TRAVELROUTE,
	};
	/// <summary>
	/// The array is exposed as IList&lt;string&gt;, so Count is 302 and the indexer reads entries
	/// in declaration order. Contains and IndexOf use default string equality, which is
	/// case-sensitive: Contains("chat/prefab/chatpanel") is true, while "Chat/prefab/chatpanel" is
	/// false. Because an array has a fixed size, Add, Insert, Remove and Clear throw
	/// NotSupportedException.
	/// </summary>
	public static System.Collections.Generic.IList<string> ABNames {
		// Each get returns the same array instance without copying it. Every caller reads the same
		// storage, and a value written through the indexer is seen by all later reads.
		get { return abNames; }
	}
}
