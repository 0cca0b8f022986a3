/*
 * Declares SGAction, a single int-backed enum that names several hundred explicit ten-digit codes,
 * from 1000000000 up to 1132001002. Related members share leading digits. Within a group, each
 * distinct operation usually takes the next step of 1000, and an alternate form such as _SYCEE,
 * _FREE or _IMMEDIATE often sits one above its _NORMAL counterpart. The type holds no logic,
 * shared state or required call order. Converting between SGAction and int is a plain cast, and
 * nothing in the type checks that an int read from elsewhere matches a declared member.
 */
using System;

namespace Assets.Src.SG.Server.Enum
{
    /// <summary>
    /// No base type is given, so the underlying type is int. The largest member,
    /// SOLDIER_DIAL_TURN_TEN at 1132001002, stays below int.MaxValue of 2147483647; a new code
    /// above that would not compile without a wider base type. default(SGAction) is 0, which no
    /// member uses, so an unset field prints as "0". A cast such as (SGAction)1999999999 succeeds
    /// and yields an unnamed value, and Enum.IsDefined is how a raw code can be tested.
    /// Enum.GetValues lists members by numeric value, not in the order written here.
    /// </summary>
    public enum  SGAction
    {

                /// <summary>
                /// 游戏系统开服发放
                /// </summary>
                GAME_SYS_GRANT_INIT = 1000000000,
                /**
			 * 系统管理后台运营补偿
			 */
                GAME_SYS_ADMIN_OPERATE_GIFT = 1000001001,
                /// <summary>
                /// Pairs with GAME_SYS_ADMIN_OPERATE_GIFT: the two differ only in the last digit,
                /// 1000001001 versus 1000001002. This member has no descriptive comment of its own,
                /// so only the names GIFT and TAKE separate them.
                /// </summary>
                GAME_SYS_ADMIN_OPERATE_TAKE = 1000001002,
                /// <summary>
                /// 普通方式
                /// </summary>
                PLAYER_CREATE_NORMAL = 1001000000,
                /// <summary>
                /// 升官
                /// </summary>
                OFFICE_PROMOTION_NORMAL = 1001001000,
                /// <summary>
                /// 爵位奖励
                /// </summary>
                OFFICE_GAIN_FAME_NORMAL = 1001002000,
                /// <summary>
                /// 装潢1
                /// </summary>
                PLAYER_DECORATE_ONE = 1001003000,
                /// <summary>
                /// 装潢2
                /// </summary>
                PLAYER_DECORATE_TWO = 1001003001,
                /// <summary>
                /// 装潢3
                /// </summary>
                PLAYER_DECORATE_THREE = 1001003002,
                /// <summary>
                /// 装潢4
                /// </summary>
                PLAYER_DECORATE_FOUR = 1001003003,
                /// <summary>
                /// 物资统帅值升级
                /// </summary>
                PLAYER_UPGRADE_LEADERSHIP_GOODS = 1001004000,
                /// <summary>
                /// 元宝统帅值升级
                /// </summary>
                PLAYER_UPGRADE_LEADERSHIP_SYCEE = 1001004001,
                /// <summary>
                /// 改名
                /// </summary>
                PLAYER_RENAME_NORMAL = 1001005001,
                /// <summary>
                /// 使用礼品券
                /// </summary>
                PLAYER_USE_GIFT_CARD_NORMAL = 1001006001,
                /// <summary>
                /// 领取新手礼包
                /// </summary>
                PLAYER_GAIN_NOVICE_PACKS_NORMAL = 1001007000,
                /// <summary>
                /// 上线
                /// </summary>
                PLAYER_ONLINE_STATONLINE = 1001008000,
                /// <summary>
                /// 下线
                /// </summary>
                PLAYER_ONLINE_STATOFFLINE = 1001008001,
                /**主城相关----------------战斗模块------------- */
                /// <summary>
                /// 战斗开始
                /// </summary>
                WORLD_MINE_BATTLE_START = 1004001001,
                /// <summary>
                /// 攻击方胜利 系统
                /// </summary>
                WORLD_MINE_BATTLE_ATT_WIN = 1004001002,
                /// <summary>
                /// 攻击方失败
                /// </summary>
                WORLD_MINE_BATTLE_ATT_LOSE = 1004001003,
                /// <summary>
                /// 防守方胜利
                /// </summary>
                WORLD_MINE_BATTLE_DEF_WIN = 1004001004,
                /// <summary>
                /// 防守方失败
                /// </summary>
                WORLD_MINE_BATTLE_DEF_LOSE = 1004001005,
                /// <summary>
                /// 目标胜利
                /// </summary>
                WORLD_MINE_BATTLE_TAR_WIN = 1004001006,
                /// <summary>
                /// 目标失败
                /// </summary>
                WORLD_MINE_BATTLE_TAR_LOSE = 1004001007,
                /// <summary>
                /// 战斗结算掠夺
                /// </summary>
                WORLD_MINE_BATTLE_ROB = 1004001008,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_MINE_SEND_NORMAL = 1004002000,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_MINE_REJOIN_NORMAL = 1004003000,
                /**防御掠夺---------------主城相关------------- */
                /// <summary>
                /// 战斗开始
                /// </summary>
                WORLD_CITY_ROB_BATTLE_START = 1004004001,

                /// <summary>
                /// 攻击方胜利 系统
                /// </summary>
                WORLD_CITY_ROB_BATTLE_ATT_WIN = 1004004002,
                /// <summary>
                /// 攻击方失败
                /// </summary>
                WORLD_CITY_ROB_BATTLE_ATT_LOSE = 1004004003,
                /// <summary>
                /// 防守方胜利
                /// </summary>
                WORLD_CITY_ROB_BATTLE_DEF_WIN = 1004004004,
                /// <summary>
                /// 防守方失败
                /// </summary>
                WORLD_CITY_ROB_BATTLE_DEF_LOSE = 1004004005,
                /// <summary>
                /// 目标胜利
                /// </summary>
                WORLD_CITY_ROB_BATTLE_TAR_WIN = 1004004006,
                /// <summary>
                /// 目标失败
                /// </summary>
                WORLD_CITY_ROB_BATTLE_TAR_LOSE = 1004004007,
                /// <summary>
                /// 战斗结算掠夺
                /// </summary>
                WORLD_CITY_ROB_BATTLE_ROB = 1004004010,
                /// <summary>
                /// 战斗结算掠夺
                /// </summary>
                WORLD_CITY_ROB_BATTLE_ROBED = 1004004011,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CITY_ROB_SEND_NORMAL = 1004005000,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CITY_ROB_REJOIN_NORMAL = 1004006000,

                /**抵御掠夺--------------主城相关-------------- */
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CITY_DEF_SEND_NORMAL = 1004007000,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CITY_DEF_REJOIN_NORMAL = 1004008000,

                /**增援---------------主城 城池模块------------ */
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CITY_STATION_SEND_NORMAL = 1004009000,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CITY_STATION_REJOIN_NORMAL = 1004010000,

                /**普通方式---------------世界模块---------------  */
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_SPEED_UP_SYCEE = 1004011000,

                /**迁城--------------主城 士兵  技能 将领------- */
                /// <summary>
                /// 物资
                /// </summary>
                WORLD_CITY_RELOCATE_GOODS = 1004012000,
                /// <summary>
                /// 元宝
                /// </summary>
                WORLD_CITY_RELOCATE_SYCEE = 1004012001,

                /**主城 主城 野地产出-------------------- */
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_MINE_OUT_PUT_NORMAL = 1004013000,

                /**侦查---------主城 士兵  技能 将领------- */
                /// <summary>
                /// 侦查矿
                /// </summary>
                WORLD_MINE_RECONNOITRE_NORMAL = 1004100000,
                /// <summary>
                /// 侦查城池
                /// </summary>
                WORLD_CITY_RECONNOITRE_NORMAL = 1004101000,
                /// <summary>
                /// 侦查都城
                /// </summary>
                WORLD_CAPITAL_RECONNOITRE_NORMAL = 1004102000,

                /**突袭---------主城 士兵  技能 将领------- */
                /// <summary>
                /// 战斗开始
                /// </summary>
                WORLD_CAPITAL_RAID_BATTLE_START = 1004200001,

                /// <summary>
                /// 攻击方胜利 系统
                /// </summary>
                WORLD_CAPITAL_RAID_BATTLE_ATT_WIN = 1004200002,
                /// <summary>
                /// 攻击方失败
                /// </summary>
                WORLD_CAPITAL_RAID_BATTLE_ATT_LOSE = 1004200003,
                /// <summary>
                /// 防守方胜利
                /// </summary>
                WORLD_CAPITAL_RAID_BATTLE_DEF_WIN = 1004200004,
                /// <summary>
                /// 防守方失败
                /// </summary>
                WORLD_CAPITAL_RAID_BATTLE_DEF_LOSE = 1004200005,
                /// <summary>
                /// 目标胜利
                /// </summary>
                WORLD_CAPITAL_RAID_BATTLE_TAR_WIN = 1004200006,
                /// <summary>
                /// 目标失败
                /// </summary>
                WORLD_CAPITAL_RAID_BATTLE_TAR_LOSE = 1004200007,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CAPITAL_RAID_SEND_NORMAL = 1004201000,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CAPITAL_RAID_REJOIN_NORMAL = 1004202000,

                /**增援--------主城 城池模块------------ */
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CAPITAL_STATION_SEND_NORMAL = 1004203000,
                /// <summary>
                /// 普通方式
                /// </summary>
                WORLD_CAPITAL_STATION_REJOIN_NORMAL = 1004204000,
                /**------------建筑模块------------ */
                /// <summary>
                /// 新建建筑
                /// </summary>
                BUILDING_BUILD_NORMAL = 1070000000,
                /// <summary>
                /// 升级
                /// </summary>
                BUILDING_UPGRADE_NORMAL = 1070001001,
                /// <summary>
                /// 升级元宝
                /// </summary>
                BUILDING_UPGRADE_SYCEE = 1070001002,
                /// <summary>
                /// 自动升级
                /// </summary>
                BUILDING_UPGRADE_AUTO = 1070001003,
                /// <summary>
                /// 设置自动升级
                /// </summary>
                BUILDING_SETTING_AUTO_UPGRADE_NORMAL = 1070002001,
                /// <summary>
                /// 开放
                /// </summary>
                BUILDING_OPEN_NORMAL = 1070010001,
                /// <summary>
                /// 队列折扣购买
                /// </summary>
                BUILDING_BUILD_QUEUE_BUY_NORMAL = 1070015001,
                /// <summary>
                /// 建造加速 元宝
                /// </summary>
                BUILDING_BUILDING_SPEED_UP_SYCEE = 1070016001,
                /// <summary>
                /// 建造加速 物品
                /// </summary>
                BUILDING_BUILDING_SPEED_UP_GOODS = 1070016002,
                /// <summary>
                /// 建造加速 物品
                /// </summary>
                BUILDING_BUILDING_SPEED_UP_GOODS_AUTO_BUY = 1070016003,
                /// <summary>
                /// VIP免费加速时间
                /// </summary>
                BUILDING_BUILDING_SPEED_UP_VIP = 1070016004,
                /// <summary>
                /// 拆除
                /// </summary>
                BUILDING_DESTROY_NORMAL = 1070017003,
                /// <summary>
                /// CD完成
                /// </summary>
                BUILDING_QUEUE_CD_FINISHNORMAL = 1070018000,

                /** --------兵种模块 -----------------*/
                /// <summary>
                /// 普通方式
                /// </summary>
                SOLDIER_PRODUCE_NORMAL = 1080001001,
                /// <summary>
                /// 普通方式
                /// </summary>
                SOLDIER_CANCEL_PRODUCE_NORMAL = 1080002001,
                /// <summary>
                /// 元宝
                /// </summary>
                SOLDIER_PRODUCE_SPEED_UP_SYCEE = 1080003001,
                /// <summary>
                /// 物品
                /// </summary>
                SOLDIER_PRODUCE_SPEED_UP_GOODS = 1080003002,
                /// <summary>
                /// 物品
                /// </summary>
                SOLDIER_PRODUCE_SPEED_UP_GOODS_AUTO_BUY = 1080003003,
                /// <summary>
                /// VIP加成
                /// </summary>
                SOLDIER_PRODUCE_SPEED_UP_VIP = 1080003004,
                /// <summary>
                /// 兵种转换
                /// </summary>
                SOLDIER_TRANSFORM_NORMAL = 1080004001,
                /// <summary>
                /// 元宝
                /// </summary>
                SOLDIER_TRANSFORM_SPEED_UP_SYCEE = 1080005001,
                /// <summary>
                /// 物品
                /// </summary>
                SOLDIER_TRANSFORM_SPEED_UP_GOODS = 1080005002,
                /// <summary>
                /// 物品
                /// </summary>
                SOLDIER_TRANSFORM_SPEED_UP_GOODS_AUTO_BUY = 1080005003,
                /// <summary>
                /// VIP加成
                /// </summary>
                SOLDIER_TRANSFORM_SPEED_UP_VIP = 1080005004,
                /// <summary>
                /// 兵种转换取消
                /// </summary>
                SOLDIER_CANCEL_TRANSFORM_NORMAL = 1080006001,
                /// <summary>
                /// 兵种解锁
                /// </summary>
                SOLDIER_UNLOCK_NORMAL = 1080007001,

                /// <summary>
                /// 兵种补充 金币
                /// </summary>
                SOLDIER_REPAIR_GOLD = 1080008001,
                /// <summary>
                /// 兵种补充 铜币
                /// </summary>
                SOLDIER_REPAIR_COIN = 1080008002,
                /// <summary>
                /// 结束CD
                /// </summary>
                SOLDIER_FORCE_REJOINNORMAL = 1080009000,


                /**-------- 物品模块 -----------------*/
                /// <summary>
                /// 普通方式
                /// </summary>
                GOODS_USE_NORMAL = 1056001001,
                /// <summary>
                /// 物品不足, 自动购买后使用
                /// </summary>
                GOODS_USE_AUTO_BUY = 1056001002,
                /// <summary>
                /// 普通方式
                /// </summary>
                GOODS_DECOMPOSE_NORMAL = 1056003001,
                /// <summary>
                /// 普通方式
                /// </summary>
                GOODS_COMPOSE_NORMAL = 1056004001,
                /// <summary>
                /// 普通方式
                /// </summary>
                GOODS_PRODUCE_NORMAL = 1056005001,
                /// <summary>
                /// 元宝
                /// </summary>
                GOODS_PRODUCE_SPEED_UP_SYCEE = 1056006001,
                /// <summary>
                /// 物品
                /// </summary>
                GOODS_PRODUCE_SPEED_UP_GOODS = 1056006002,
                /// <summary>
                /// 物品
                /// </summary>
                GOODS_PRODUCE_SPEED_UP_GOODS_AUTO_BUY = 1056006003,
                /// <summary>
                /// VIP加成
                /// </summary>
                GOODS_PRODUCE_SPEED_UP_VIP = 1056006004,
                /// <summary>
                /// 普通方式
                /// </summary>
                GOODS_CANCEL_PRODUCE_NORMAL = 1056007001,

                /** -------- 装备模块 -----------------*/
                /// <summary>
                /// 强化方式
                /// </summary>
                EQUIP_STRENGTHEN_NORMAL = 1057001001,

                /// <summary>
                /// 升星
                /// </summary>
                EQUIP_UPGRADE_STAR_NORMAL = 1057002001,

                /// <summary>
                /// 分解
                /// </summary>
                EQUIP_DECOMPOSE_NORMAL = 1057003001,

                /// <summary>
                /// 合成
                /// </summary>
                EQUIP_COMPOSE_NORMAL = 1057004001,

                /// <summary>
                /// 穿装备
                /// </summary>
                EQUIP_PUT_ON_NORMAL = 1057005001,

                /// <summary>
                /// 解锁臂铠库位
                /// </summary>
                EQUIP_UNLOCK_ARM_STORE_NORMAL = 1057006001,

                /** 军团相关  ----------------------*/
                LEGION_JOIN_NORMAL = 1069001001,
                /// <summary>
                /// Legion membership operations advance in steps of 1000 while the trailing 001
                /// stays fixed. LEGION_JOIN_NORMAL is 1069001001, and this one is 1069001001 + 1000
                /// = 1069002001.
                /// </summary>
                LEGION_APPLY_NORMAL = 1069002001,
                /// <summary>
                /// Continues the same sequence, 1069002001 + 1000 = 1069003001. The rest of the
                /// legion operations keep this spacing up to LEGION_TRANSFER_NORMAL at 1069012001.
                /// </summary>
                LEGION_QUIT_NORMAL = 1069003001,
                /// <summary>
                /// LEGION_CREATE_NORMAL at 1069004001 and LEGION_CREATE_SYCEE on the next line
                /// share one operation slot. The variant takes the next trailing digit rather than
                /// a new 1000 step, which is how alternate forms of one operation are numbered
                /// elsewhere in this enum as well.
                /// </summary>
                LEGION_CREATE_NORMAL = 1069004001,
                /// <summary>
                /// 1069004001 + 1 = 1069004002. Grouping by value / 1000 therefore puts both
                /// creation members in slot 1069004.
                /// </summary>
                LEGION_CREATE_SYCEE = 1069004002,
                /// <summary>
                /// Dismissal resumes the 1000 step at 1069005001, after the two-member creation
                /// slot.
                /// </summary>
                LEGION_DISMISS_NORMAL = 1069005001,
                /// <summary>
                /// Acceptance is 1069006001. Acceptance and the rejection member on the next line
                /// occupy consecutive slots, 1069006 and 1069007.
                /// </summary>
                LEGION_ACCEPT_NORMAL = 1069006001,
                /// <summary>
                /// At 1069007001, one slot after acceptance. The numbering switches to the 1066
                /// tech contribution members after the legion transfer member below.
                /// </summary>
                LEGION_REJECT_APPLICATION_NORMAL = 1069007001,
                /// <summary>
                /// 踢出
                /// </summary>
                LEGION_KICK_OUT_NORMAL = 1069008001,
                /// <summary>
                /// 设置
                /// </summary>
                LEGION_SETTING_AUTO_ACCEPT_NORMAL = 1069009001,
                /// <summary>
                /// 晋升
                /// </summary>
                LEGION_PROMOTION_NORMAL = 1069010001,
                /// <summary>
                /// 任命
                /// </summary>
                LEGION_APPOINT_NORMAL = 1069011001,

                /// <summary>
                /// 转让
                /// </summary>
                LEGION_TRANSFER_NORMAL = 1069012001,

                /// <summary>
                /// 军团科技  相关
                /// </summary>
                LEGION_TECH_CONTRIBUTE_SYCEE = 1066001001,
                /// <summary>
                /// The contribution members all keep the slot 1066001 and vary only the last digit,
                /// from 1 to 6, one per resource: SYCEE is 1066001001 and GOLD is 1066001002.
                /// </summary>
                LEGION_TECH_CONTRIBUTE_GOLD = 1066001002,
                LEGION_TECH_CONTRIBUTE_IRON = 1066001003,
                LEGION_TECH_CONTRIBUTE_WOOD = 1066001004,
                LEGION_TECH_CONTRIBUTE_FOOD = 1066001005,
                /// <summary>
                /// SILVER is the last of the six contribution forms at 1066001006. The range
                /// 1066001001 to 1066001006 covers exactly these members.
                /// </summary>
                LEGION_TECH_CONTRIBUTE_SILVER = 1066001006,
                /// <summary>
                /// Unlock leaves the contribution slot and takes the next 1000 step, 1066002001.
                /// These 1066 members are declared after the 1069 legion members, which has no
                /// effect on their values because C# does not tie enum values to source order.
                /// </summary>
                LEGION_TECH_UNLOCK_NORMAL = 1066002001,

                /**	福利功能  相关 */
                LEGION_WELFARE_DAILY_WELFARE_NORMAL = 1067101001,
                /// <summary>
                /// The welfare members run 1067101001, 1067102001 and 1067103001, in steps of 1000.
                /// They share the 1067 prefix with the LEGION_WELFARE task members further down,
                /// which start at 1067001001. The digit after 1067 is 1 here and 0 there, which
                /// keeps the two sets apart.
                /// </summary>
                LEGION_WELFARE_ALLOCATE_WELFARE_NORMAL = 1067102001,
                LEGION_WELFARE_ACTIVE_WELFARE_NORMAL = 1067103001,

                /**-------- 将领模块 -----------------*/
                /// <summary>
                /// 招募
                /// </summary>
                GENERAL_RECRUIT_NORMAL = 1089001001,
                /// <summary>
                /// 普通方式
                /// </summary>
                GENERAL_UPGRADE_NORMAL = 1089002001,
                /// <summary>
                /// 提升星级
                /// </summary>
                GENERAL_UPGRADE_STAR_NORMAL = 1089003001,
                /// <summary>
                /// 普通方式
                /// </summary>
                GENERAL_UPGRADE_SKILL_NORMAL = 1089004001,
                /// <summary>
                /// 普通方式
                /// </summary>
                GENERAL_UNLOCK_SKILL_NORMAL = 1089005001,
                /// <summary>
                /// 开始训练
                /// </summary>
                GENERAL_TRAINING_TWO_HOUR = 1089006001,
                /// <summary>
                /// The training durations take consecutive trailing digits, from 1089006001 for
                /// TWO_HOUR to 1089006004 for TWELVE_HOUR. The hour count appears only in the name:
                /// FOUR_HOUR is 1089006002, one above TWO_HOUR, not anything proportional to four.
                /// </summary>
                GENERAL_TRAINING_FOUR_HOUR = 1089006002,
                GENERAL_TRAINING_EIGHT_HOUR = 1089006003,
                /// <summary>
                /// TWELVE_HOUR is the last of the four training members. Slot 1089006 holds exactly
                /// these four values, with trailing digits 001 to 004.
                /// </summary>
                GENERAL_TRAINING_TWELVE_HOUR = 1089006004,
                /// <summary>
                /// 购买训练队列
                /// </summary>
                GENERAL_BUY_TRAINING_QUEUE_NORMAL = 1089007001,
                /// <summary>
                /// 晋级
                /// </summary>
                GENERAL_ADVANCE_NORMAL = 1089008001,

                /// <summary>
                /// 召唤经验将领产出经验
                /// </summary>
                GENERAL_PRODUCE_EXP_NORMAL = 1089009001,

                /// <summary>
                /// 结束CD
                /// </summary>
                GENERAL_FORCE_REJOINNORMAL = 1089010000,
                /// <summary>
                /// CD完成
                /// </summary>
                GENERAL_TRAINING_FINISHNORMAL = 1089011000,

                /** 斗剑模块*/
                COLISEUM_COLISEUM_BATTLE_START = 1068001001, 			//战斗开始
                /// <summary>
                /// In each battle block of this enum, the six outcome members follow BATTLE_START
                /// at +1 to +6, in the order ATT_WIN, ATT_LOSE, DEF_WIN, DEF_LOSE, TAR_WIN,
                /// TAR_LOSE. Here START is 1068001001, so ATT_WIN is 1068001002 and TAR_LOSE is
                /// 1068001007.
                /// </summary>
                COLISEUM_COLISEUM_BATTLE_ATT_WIN = 1068001002, 		//攻击方胜利 系统
                COLISEUM_COLISEUM_BATTLE_ATT_LOSE = 1068001003, 		//攻击方失败
                COLISEUM_COLISEUM_BATTLE_DEF_WIN = 1068001004, 		//防守方胜利
                COLISEUM_COLISEUM_BATTLE_DEF_LOSE = 1068001005, 		//防守方失败
                COLISEUM_COLISEUM_BATTLE_TAR_WIN = 1068001006, 		//目标胜利
                COLISEUM_COLISEUM_BATTLE_TAR_LOSE = 1068001007, 		//目标失败
                /// <summary>
                /// SEND and REJOIN take successive 1000 steps, 1068002000 and 1068003000. In every
                /// SEND/REJOIN pair declared in this enum, REJOIN is SEND + 1000; for example,
                /// WORLD_CITY_STATION pairs 1004009000 with 1004010000.
                /// </summary>
                COLISEUM_COLISEUM_SEND_NORMAL = 1068002000, 			//普通方式
                COLISEUM_COLISEUM_REJOIN_NORMAL = 1068003000,			//普通方式
                /// <summary>
                /// Opening and CD clearing jump to 1068020000 and 1068021000. No member takes a
                /// value between the coliseum REJOIN at 1068003000 and 1068020000.
                /// </summary>
                COLISEUM_OPEN_NORMAL = 1068020000,						//开启斗剑
                COLISEUM_CLEAN_CD_NORMAL = 1068021000,					//清除CD



                /// <summary>
                /// vip相关
                /// </summary>
                VIP_UPGRADE_NORMAL = 1054001000,				//升级vip
                /// <summary>
                /// VIP_UPGRADE_NORMAL is 1054001000 and this purchase is 1054002000. These two are
                /// the only members whose values start with 1054.
                /// </summary>
                VIP_BUY_GIFT_NORMAL = 1054002000,				//购买vip礼包

                /// <summary>
                /// Pay-plan purchases and rewards occupy 1055101000 to 1055104001. This is separate
                /// from the PAY_PLAN task members declared later, from 1055001001 onward. Both sets
                /// start with PAY_PLAN_, so the value range, not the name prefix, separates them.
                /// </summary>
                PAY_PLAN_BUY_NORMAL = 1055101000,				//购买承包
                /// <summary>
                /// The daily reward, its GIVE form and its RETURN form take 1055103000, 1055103001
                /// and 1055103002. Unlike most groups here, the base member ends in 000 rather than
                /// 001.
                /// </summary>
                PAY_PLAN_PLAN_REWARD_NORMAL = 1055103000,		//领取每日奖励
                PAY_PLAN_PLAN_REWARD_GIVE = 1055103001,		    //领取赠送元宝
                PAY_PLAN_PLAN_REWARD_RETURN = 1055103002,		//领取每日返还翻倍
                /// <summary>
                /// Card rewards move to the next 1000 step but start at 001, giving 1055104001. No
                /// member uses 1055102000.
                /// </summary>
                PAY_PLAN_CARD_REWARD_NORMAL = 1055104001,		//领取月卡终身卡每日奖励

                /** 转盘模块*/
                ROULETTE_TURN_NORMAL = 1060001000,											//普通转盘转动
                /// <summary>
                /// TURN_NORMAL ends in 000, and TURN_FREE is one above it at 1060001001.
                /// START_NORMAL opens a new slot at 1060002001.
                /// </summary>
                ROULETTE_TURN_FREE = 1060001001,											//免费转盘转动
                ROULETTE_START_NORMAL = 1060002001,											//购买转盘转动（系统礼包赠送）

                /** 护送*/
                ESCORT_ESCORT_SEND_NORMAL = 1061001000, 			//普通方式
                /// <summary>
                /// Each escort send/rejoin pair occupies two adjacent 1000 steps. The own pair is
                /// 1061001000/1061002000, OTHERS is 1061003000/1061004000, and ROB is
                /// 1061005000/1061006000.
                /// </summary>
                ESCORT_ESCORT_REJOIN_NORMAL = 1061002000,			//普通方式
                ESCORT_ESCORT_OTHERS_SEND_NORMAL = 1061003000,		//普通方式
                ESCORT_ESCORT_OTHERS_REJOIN_NORMAL = 1061004000,	//普通方式
                ESCORT_ESCORT_ROB_SEND_NORMAL = 1061005000,			//普通方式
                ESCORT_ESCORT_ROB_REJOIN_NORMAL = 1061006000,		//普通方式
                /// <summary>
                /// This battle block starts on a round value, 1061007000, so its outcomes run from
                /// 1061007001 to 1061007006. Blocks whose START ends in 001 have outcomes ending
                /// 002 to 007. The last digit alone therefore does not identify an outcome, though
                /// its offset from START does.
                /// </summary>
                ESCORT_ESCORT_ROB_BATTLE_START = 1061007000, 		//战斗开始
                ESCORT_ESCORT_ROB_BATTLE_ATT_WIN = 1061007001, 		//攻击方胜利 系统
                ESCORT_ESCORT_ROB_BATTLE_ATT_LOSE = 1061007002, 	//攻击方失败
                ESCORT_ESCORT_ROB_BATTLE_DEF_WIN = 1061007003, 		//防守方胜利
                ESCORT_ESCORT_ROB_BATTLE_DEF_LOSE = 1061007004, 	//防守方失败
                ESCORT_ESCORT_ROB_BATTLE_TAR_WIN = 1061007005, 		//目标胜利
                ESCORT_ESCORT_ROB_BATTLE_TAR_LOSE = 1061007006, 	//目标失败
                /// <summary>
                /// After the battle block, the escort reward members return to 1000 steps with
                /// trailing 001: 1061008001, 1061009001 and 1061010001. This continues through
                /// 1061017001 below.
                /// </summary>
                ESCORT_ESCORT_NORMAL = 1061008001,					//运送奖励
                ESCORT_ESCORT_ROB_AWARD_NORMAL = 1061009001,		//抢夺奖励
                ESCORT_ESCORT_OTHERS_NORMAL = 1061010001,			//被抢夺扣除奖励
                /** ---------------------------------------------
                 * g护送模块
                 ------------------------------------------------*/
                ESCORT_OPEN_NORMAL = 1061011001,					//开放护送
                /// <summary>
                /// The three car-refresh members share slot 1061012. The NORMAL, SYCEE and FREE
                /// forms use trailing 001, 002 and 003.
                /// </summary>
                ESCORT_REFRESH_CAR_NORMAL = 1061012001,				//刷新镖车
                ESCORT_REFRESH_CAR_SYCEE = 1061012002,				//元宝刷新镖车
                ESCORT_REFRESH_CAR_FREE = 1061012003,				//免费刷新镖车
                ESCORT_BUY_GAIN_NORMAL = 1061013001,				//购买护送获得倍数
                ESCORT_SPEED_UP_NORMAL = 1061014001,				//开始CD
                ESCORT_ESCORT_OTHERS_AWARD_NORMAL = 1061015001,		//被劫奖励
                ESCORT_ESCORT_AWARD_NORMAL = 1061016001,			//护送结束奖励
                /// <summary>
                /// At 1061017001 this is the highest escort value. The escort resource counters use
                /// unrelated values, starting at 1101340000.
                /// </summary>
                ESCORT_SYSTEM_GAIN_OPEN_NORMAL = 1061017001,		//获得护送活动开启



                /** ---------------------------------------------
                 * 皇城战
                 ------------------------------------------------*/
                CAPITAL_WAR_APPLY_NORMAL = 1062001001,					//申请参战
                /// <summary>
                /// Capital-war setup members step by 1000 from 1062001001. INSPIRE_GOLD and
                /// INSPIRE_SYCEE share slot 1062004, at 001 and 002.
                /// </summary>
                CAPITAL_WAR_DECLARE_WAR_NORMAL = 1062002001,			//宣战
                CAPITAL_WAR_CANCEL_DECLARE_WAR_NORMAL = 1062003001,		//取消宣战
                CAPITAL_WAR_INSPIRE_GOLD = 1062004001,					//铜币鼓舞
                CAPITAL_WAR_INSPIRE_SYCEE = 1062004002,					//元宝鼓舞
                CAPITAL_WAR_MEMBER_REWARD_NORMAL = 1062005001,			//发放个人参战奖励
                /// <summary>
                /// The legion ranking rewards, 1062009001 and 1062009002, are declared before the
                /// send/rejoin pair at 1062006001 and 1062007001. Source order does not set values,
                /// so numeric listings such as Enum.GetValues place these two after the battle
                /// block and before the feature-open member at 1062010001.
                /// </summary>
                CAPITAL_WAR_LEGION_REWARD_WIN = 1062009001,             //发放军团排行胜利奖励
                CAPITAL_WAR_LEGION_REWARD_LOSS = 1062009002,            //发放军团排行失败奖励
                CAPITAL_WAR_CAPITAL_WAR_SEND_NORMAL = 1062006001,		//普通方式
                CAPITAL_WAR_CAPITAL_WAR_REJOIN_NORMAL = 1062007001,		//普通方式
                /**战斗*/
                CAPITAL_WAR_CAPITAL_WAR_BATTLE_START = 1062008000, 							//战斗开始
                /// <summary>
                /// START here is 1062008000, so ATT_WIN is 1062008001 and TAR_LOSE is 1062008006.
                /// </summary>
                CAPITAL_WAR_CAPITAL_WAR_BATTLE_ATT_WIN = 1062008001, 						//攻击方胜利 系统
                CAPITAL_WAR_CAPITAL_WAR_BATTLE_ATT_LOSE = 1062008002, 					//攻击方失败
                CAPITAL_WAR_CAPITAL_WAR_BATTLE_DEF_WIN = 1062008003, 						//防守方胜利
                CAPITAL_WAR_CAPITAL_WAR_BATTLE_DEF_LOSE = 1062008004, 					//防守方失败
                CAPITAL_WAR_CAPITAL_WAR_BATTLE_TAR_WIN = 1062008005, 						//目标胜利
                CAPITAL_WAR_CAPITAL_WAR_BATTLE_TAR_LOSE = 1062008006, 					//目标失败
                /**功能开启*/
                CAPITAL_WAR_FEATURE_OPEN_NORMAL = 1062010001,                              //皇城战开启

                /** 任务奖励模块*/
                MAIN_MISS_UNLOCK_NORMAL = 1082001001,					//解锁
                /// <summary>
                /// Most mission blocks from here on share one layout. The lifecycle steps take 1000
                /// steps from UNLOCK (here 1082001001) through ACCEPT, FINISH, REWARD and RESET.
                /// FINISH_IMMEDIATE, where present, sits one above FINISH. Pack operations jump to
                /// 050001 and beyond.
                /// </summary>
                MAIN_MISS_ACCEPT_NORMAL = 1082002001,					//接受
                MAIN_MISS_FINISH_NORMAL = 1082003001,					//普通方式完成
                /// <summary>
                /// FINISH_IMMEDIATE is FINISH_NORMAL + 1: 1082003001 + 1 = 1082003002.
                /// </summary>
                MAIN_MISS_FINISH_IMMEDIATE = 1082003002,				//立即完成
                MAIN_MISS_REWARD_NORMAL = 1082004001,					//奖励
                MAIN_MISS_RESET_NORMAL = 1082005001,					//重置
                /// <summary>
                /// Pack operations leave the lifecycle sequence: UNLOCK_PACK is 1082050001 and
                /// REFRESH_PACK is 1082051001. No member of this block lies between RESET at
                /// 1082005001 and 1082050001.
                /// </summary>
                MAIN_MISS_UNLOCK_PACK_NORMAL = 1082050001,				//解锁任务包
                MAIN_MISS_REFRESH_PACK_NORMAL = 1082051001,			    //刷新任务包

                /// <summary>
                /// The weekly block uses the same lifecycle digits under prefix 1083. So
                /// WEEKLY_MISS_ACCEPT_NORMAL is 1083002001, lining up with MAIN_MISS_ACCEPT_NORMAL
                /// at 1082002001.
                /// </summary>
                WEEKLY_MISS_UNLOCK_NORMAL = 1083001001,					//解锁
                WEEKLY_MISS_ACCEPT_NORMAL = 1083002001,					//接受
                WEEKLY_MISS_FINISH_NORMAL = 1083003001,					//普通方式完成
                WEEKLY_MISS_FINISH_IMMEDIATE = 1083003002,				//立即完成
                WEEKLY_MISS_REWARD_NORMAL = 1083004001,					//奖励
                WEEKLY_MISS_RESET_NORMAL = 1083005001,					//重置
                WEEKLY_MISS_UNLOCK_PACK_NORMAL = 1083050001,				//解锁任务包
                WEEKLY_MISS_REFRESH_PACK_NORMAL = 1083051001,			//刷新任务包
                /// <summary>
                /// REFRESH_PACK_SYCEE is REFRESH_PACK + 1, giving 1083051002. FINISHED_MISSION
                /// opens the next pack slot at 1083052001.
                /// </summary>
                WEEKLY_MISS_REFRESH_PACK_SYCEE = 1083051002,			//元宝刷新任务包
                WEEKLY_MISS_FINISHED_MISSION_NORMAL = 1083052001,		//已刷新任务包

                /// <summary>
                /// Daily adds ABANDON at 1084006001, the step after RESET. The main and weekly
                /// blocks above have no ABANDON member.
                /// </summary>
                DAILY_MISS_UNLOCK_NORMAL = 1084001001,					//解锁
                DAILY_MISS_ACCEPT_NORMAL = 1084002001,					//接受
                DAILY_MISS_FINISH_NORMAL = 1084003001,					//普通方式完成
                DAILY_MISS_FINISH_IMMEDIATE = 1084003002,				//立即完成
                DAILY_MISS_REWARD_NORMAL = 1084004001,					//奖励
                DAILY_MISS_RESET_NORMAL = 1084005001,					//重置
                DAILY_MISS_ABANDON_NORMAL = 1084006001,					//放弃
                DAILY_MISS_UNLOCK_PACK_NORMAL = 1084050001,				//解锁任务包
                DAILY_MISS_REFRESH_PACK_NORMAL = 1084051001,			//刷新任务包

                /// <summary>
                /// Achievement members follow the daily layout digit for digit under prefix 1085,
                /// from 1085001001 to 1085051001.
                /// </summary>
                ACHI_MISS_UNLOCK_NORMAL = 1085001001,					//解锁
                ACHI_MISS_ACCEPT_NORMAL = 1085002001,					//接受
                ACHI_MISS_FINISH_NORMAL = 1085003001,					//普通方式完成
                ACHI_MISS_FINISH_IMMEDIATE = 1085003002,				//立即完成
                ACHI_MISS_REWARD_NORMAL = 1085004001,					//奖励
                ACHI_MISS_RESET_NORMAL = 1085005001,					//重置
                ACHI_MISS_ABANDON_NORMAL = 1085006001,					//放弃
                ACHI_MISS_UNLOCK_PACK_NORMAL = 1085050001,				//解锁任务包
                ACHI_MISS_REFRESH_PACK_NORMAL = 1085051001,			//刷新任务包


                /// <summary>
                /// The LEGION_WELFARE task block starts at 1067001001. It shares the 1067 prefix
                /// with the welfare members at 1067101001 declared earlier.
                /// </summary>
                LEGION_WELFARE_UNLOCK_NORMAL = 1067001001,			//解锁
                LEGION_WELFARE_ACCEPT_NORMAL = 1067002001,			//接受
                LEGION_WELFARE_FINISH_NORMAL = 1067003001,			//普通方式完成
                LEGION_WELFARE_FINISH_IMMEDIATE = 1067003002,		//立即完成
                LEGION_WELFARE_REWARD_NORMAL = 1067004001,			//奖励
                LEGION_WELFARE_RESET_NORMAL = 1067005001,			//重置
                LEGION_WELFARE_ABANDON_NORMAL = 1067006001,			//放弃
                LEGION_WELFARE_UNLOCK_PACK_NORMAL = 1067050001,		//解锁任务包
                /// <summary>
                /// Here ABANDON_PACK takes 1067051001 and REFRESH_PACK takes 1067052001. The main,
                /// weekly, daily and achievement blocks put REFRESH_PACK at 051001 instead. The
                /// same action name therefore ends in different digits from block to block, so a
                /// block's member cannot be found by adding a fixed offset to its prefix.
                /// </summary>
                LEGION_WELFARE_ABANDON_PACK_NORMAL = 1067051001,	//放弃该任务包
                LEGION_WELFARE_REFRESH_PACK_NORMAL = 1067052001,	//刷新任务包

                /// <summary>
                /// Feature missions repeat the legion welfare layout under prefix 1086, including
                /// ABANDON_PACK at 1086051001 and REFRESH_PACK at 1086052001.
                /// </summary>
                FEATURE_MISS_UNLOCK_NORMAL = 1086001001,				//解锁
                FEATURE_MISS_ACCEPT_NORMAL = 1086002001,				//接受
                FEATURE_MISS_FINISH_NORMAL = 1086003001,				//普通方式完成
                FEATURE_MISS_FINISH_IMMEDIATE = 1086003002,				//立即完成
                FEATURE_MISS_REWARD_NORMAL = 1086004001,				//奖励
                FEATURE_MISS_RESET_NORMAL = 1086005001,					//重置
                FEATURE_MISS_ABANDON_NORMAL = 1086006001,				//放弃
                FEATURE_MISS_UNLOCK_PACK_NORMAL = 1086050001,			//解锁任务包
                FEATURE_MISS_ABANDON_PACK_NORMAL = 1086051001,			//放弃该任务包
                FEATURE_MISS_REFRESH_PACK_NORMAL = 1086052001,			//刷新任务包

                /// <summary>
                /// The meal block has no FINISH_IMMEDIATE member, so REWARD at 1087004001 directly
                /// follows FINISH at 1087003001. OVERDUE takes the pack slot after REFRESH_PACK, at
                /// 1087053001.
                /// </summary>
                MEAL_MISS_UNLOCK_NORMAL = 1087001001,					//解锁
                MEAL_MISS_ACCEPT_NORMAL = 1087002001,					//接受
                MEAL_MISS_FINISH_NORMAL = 1087003001,					//普通方式完成
                MEAL_MISS_REWARD_NORMAL = 1087004001,					//奖励
                MEAL_MISS_RESET_NORMAL = 1087005001,					//重置
                MEAL_MISS_ABANDON_NORMAL = 1087006001,					//放弃
                MEAL_MISS_UNLOCK_PACK_NORMAL = 1087050001,				//解锁任务包
                MEAL_MISS_ABANDON_PACK_NORMAL = 1087051001,				//放弃该任务包
                MEAL_MISS_REFRESH_PACK_NORMAL = 1087052001,				//刷新任务包
                MEAL_MISS_OVERDUE_NORMAL = 1087053001,					//任务已过期

                /// <summary>
                /// These PAY_PLAN task members sit at 1055001001 to 1055052001, below the PAY_PLAN
                /// purchase and reward members that start at 1055101000.
                /// </summary>
                PAY_PLAN_UNLOCK_NORMAL = 1055001001,					//解锁
                PAY_PLAN_ACCEPT_NORMAL = 1055002001,					//接受
                PAY_PLAN_FINISH_NORMAL = 1055003001,					//普通方式完成
                PAY_PLAN_REWARD_NORMAL = 1055004001,					//奖励
                PAY_PLAN_RESET_NORMAL = 1055005001,						//重置
                PAY_PLAN_ABANDON_NORMAL = 1055006001,					//放弃
                PAY_PLAN_UNLOCK_PACK_NORMAL = 1055050001,				//解锁任务包
                PAY_PLAN_ABANDON_PACK_NORMAL = 1055051001,				//放弃该任务包
                PAY_PLAN_REFRESH_PACK_NORMAL = 1055052001,				//刷新任务包


                /// <summary>
                /// In the time-limited block, OVERDUE comes before REFRESH_PACK: OVERDUE is
                /// 1088052001 and REFRESH_PACK is 1088053001. This is the reverse of the meal
                /// block, where REFRESH_PACK is 1087052001 and OVERDUE is 1087053001.
                /// </summary>
                TIME_LIMITED_UNLOCK_NORMAL = 1088001001,					//解锁
                TIME_LIMITED_ACCEPT_NORMAL = 1088002001,					//接受
                TIME_LIMITED_FINISH_NORMAL = 1088003001,					//普通方式完成
                TIME_LIMITED_FINISH_IMMEDIATE = 1088003002,					//立即完成
                TIME_LIMITED_REWARD_NORMAL = 1088004001,					//奖励
                TIME_LIMITED_RESET_NORMAL = 1088005001,						//重置
                TIME_LIMITED_ABANDON_NORMAL = 1088006001,					//放弃
                TIME_LIMITED_UNLOCK_PACK_NORMAL = 1088050001,				//解锁任务包
                TIME_LIMITED_ABANDON_PACK_NORMAL = 1088051001,				//放弃该任务包
                TIME_LIMITED_OVERDUE_NORMAL = 1088052001,					//任务已过期
                TIME_LIMITED_REFRESH_PACK_NORMAL = 1088053001,				//刷新任务包

                /// <summary>
                /// Periodic activities use prefix 1090, with REFRESH_PACK at 1090051001 and
                /// ABANDON_PACK at 1090052001. This is the opposite pairing to the legion welfare
                /// and feature blocks.
                /// </summary>
                PERIOD_ACTIVITY_UNLOCK_NORMAL = 1090001001,						//解锁
                PERIOD_ACTIVITY_ACCEPT_NORMAL = 1090002001,						//接受
                PERIOD_ACTIVITY_FINISH_NORMAL = 1090003001,						//普通方式完成
                PERIOD_ACTIVITY_FINISH_IMMEDIATE = 1090003002,					//立即完成
                PERIOD_ACTIVITY_REWARD_NORMAL = 1090004001,						//奖励
                PERIOD_ACTIVITY_RESET_NORMAL = 1090005001,						//重置
                PERIOD_ACTIVITY_ABANDON_NORMAL = 1090006001,					//放弃
                PERIOD_ACTIVITY_UNLOCK_PACK_NORMAL = 1090050001,				//解锁任务包
                PERIOD_ACTIVITY_REFRESH_PACK_NORMAL = 1090051001,				//刷新任务包
                PERIOD_ACTIVITY_ABANDON_PACK_NORMAL = 1090052001,				//放弃任务包

                /// <summary>
                /// Invitation missions add REWARD_EXTRA as REWARD + 1: 1091004001 + 1 = 1091004002.
                /// </summary>
                INVITATION_MISS_UNLOCK_NORMAL = 1091001001,					//解锁
                INVITATION_MISS_ACCEPT_NORMAL = 1091002001,					//接受
                INVITATION_MISS_FINISH_NORMAL = 1091003001,					//普通方式完成
                INVITATION_MISS_FINISH_IMMEDIATE = 1091003002,				//立即完成
                INVITATION_MISS_REWARD_NORMAL = 1091004001,					//奖励
                INVITATION_MISS_REWARD_EXTRA = 1091004002,					//额外奖励
                INVITATION_MISS_RESET_NORMAL = 1091005001,					//重置
                INVITATION_MISS_ABANDON_NORMAL = 1091006001,				//放弃
                INVITATION_MISS_UNLOCK_PACK_NORMAL = 1091050001,			//解锁任务包
                INVITATION_MISS_REFRESH_PACK_NORMAL = 1091051001,			//刷新任务包

                /// <summary>
                /// This block numbers its lifecycle from 101 rather than 001 in the digits after
                /// the prefix: UNLOCK is 1131101001 and ACCEPT is 1131102001. It shares the 1131
                /// prefix with OS_ACTIVITY_BUY_SPECIALS_NORMAL at 1131001000, which is declared
                /// near the end of the enum.
                /// </summary>
                OS_ACTIVITY_UNLOCK_NORMAL = 1131101001,						//解锁
                OS_ACTIVITY_ACCEPT_NORMAL = 1131102001,						//接受
                OS_ACTIVITY_FINISH_NORMAL = 1131103001,						//普通方式完成
                OS_ACTIVITY_FINISH_IMMEDIATE = 1131103002,					//立即完成
                OS_ACTIVITY_REWARD_NORMAL = 1131104001,						//奖励
                OS_ACTIVITY_RESET_NORMAL = 1131105001,						//重置
                OS_ACTIVITY_ABANDON_NORMAL = 1131106001,					//放弃
                /// <summary>
                /// Pack unlock and refresh here are 1131150001 and 1131151001. They use 150 and 151
                /// in place of 050 and 051, matching the 101-based lifecycle above.
                /// </summary>
                OS_ACTIVITY_UNLOCK_PACK_NORMAL = 1131150001,				//解锁任务包
                OS_ACTIVITY_REFRESH_PACK_NORMAL = 1131151001,				//刷新任务包
                OS_ACTIVITY_ABANDON_PACK_NORMAL = 1131052001,				//放弃任务包


                /// <summary>
                /// Capital occupation missions use the same 101-based lifecycle as OS_ACTIVITY
                /// under prefix 1092: UNLOCK is 1092101001, RESET is 1092105001 and UNLOCK_PACK is
                /// 1092150001.
                /// </summary>
                CAPITAL_OCCUPY_MISS_UNLOCK_NORMAL = 1092101001,					//解锁
                CAPITAL_OCCUPY_MISS_ACCEPT_NORMAL = 1092102001,					//接受
                CAPITAL_OCCUPY_MISS_FINISH_NORMAL = 1092103001,					//普通方式完成
                CAPITAL_OCCUPY_MISS_FINISH_IMMEDIATE = 1092103002,				//立即完成
                CAPITAL_OCCUPY_MISS_REWARD_NORMAL = 1092104001,					//奖励
                CAPITAL_OCCUPY_MISS_RESET_NORMAL = 1092105001,					//重置
                CAPITAL_OCCUPY_MISS_ABANDON_NORMAL = 1092106001,				//放弃
                CAPITAL_OCCUPY_MISS_UNLOCK_PACK_NORMAL = 1092150001,			//解锁任务包
                CAPITAL_OCCUPY_MISS_REFRESH_PACK_NORMAL = 1092151001,			//刷新任务包
                CAPITAL_OCCUPY_MISS_ABANDON_PACK_NORMAL = 1092052001,			//放弃任务包

                /// <summary>
                /// VIP welfare follows the same 101-based numbering under prefix 1093, so
                /// VIP_WELFARE_MISS_REWARD_NORMAL is 1093104001.
                /// </summary>
                VIP_WELFARE_MISS_UNLOCK_NORMAL = 1093101001,					//解锁
                VIP_WELFARE_MISS_ACCEPT_NORMAL = 1093102001,					//接受
                VIP_WELFARE_MISS_FINISH_NORMAL = 1093103001,					//普通方式完成
                VIP_WELFARE_MISS_FINISH_IMMEDIATE = 1093103002,					//立即完成
                VIP_WELFARE_MISS_REWARD_NORMAL = 1093104001,					//奖励
                VIP_WELFARE_MISS_RESET_NORMAL = 1093105001,						//重置
                VIP_WELFARE_MISS_ABANDON_NORMAL = 1093106001,					//放弃
                VIP_WELFARE_MISS_UNLOCK_PACK_NORMAL = 1093150001,				//解锁任务包
                VIP_WELFARE_MISS_REFRESH_PACK_NORMAL = 1093151001,				//刷新任务包
                VIP_WELFARE_MISS_ABANDON_PACK_NORMAL = 1093052001,				//放弃任务包

                /// <summary>
                /// Login goals return to the 001-based layout under 1094. After UNLOCK_PACK, they
                /// place REFRESH_PACK, ABANDON_PACK and OVERDUE at 051001, 052001 and 053001.
                /// </summary>
                LOGIN_GOAL_MISS_UNLOCK_NORMAL = 1094001001,						//解锁
                LOGIN_GOAL_MISS_ACCEPT_NORMAL = 1094002001,						//接受
                LOGIN_GOAL_MISS_FINISH_NORMAL = 1094003001,						//普通方式完成
                LOGIN_GOAL_MISS_FINISH_IMMEDIATE = 1094003002,					//立即完成
                LOGIN_GOAL_MISS_REWARD_NORMAL = 1094004001,						//奖励
                LOGIN_GOAL_MISS_RESET_NORMAL = 1094005001,						//重置
                LOGIN_GOAL_MISS_ABANDON_NORMAL = 1094006001,					//放弃
                LOGIN_GOAL_MISS_UNLOCK_PACK_NORMAL = 1094050001,				//解锁任务包
                LOGIN_GOAL_MISS_REFRESH_PACK_NORMAL = 1094051001,				//刷新任务包
                LOGIN_GOAL_MISS_ABANDON_PACK_NORMAL = 1094052001,				//放弃任务包
                LOGIN_GOAL_MISS_OVERDUE_NORMAL = 1094053001,					//任务已过期

                /// <summary>
                /// Total pay plans use the same trailing digits as login goals under prefix 1095,
                /// ending with OVERDUE at 1095053001.
                /// </summary>
                TOTAL_PAY_PLAN_UNLOCK_NORMAL = 1095001001,						//解锁
                TOTAL_PAY_PLAN_ACCEPT_NORMAL = 1095002001,						//接受
                TOTAL_PAY_PLAN_FINISH_NORMAL = 1095003001,						//普通方式完成
                TOTAL_PAY_PLAN_FINISH_IMMEDIATE = 1095003002,					//立即完成
                TOTAL_PAY_PLAN_REWARD_NORMAL = 1095004001,						//奖励
                TOTAL_PAY_PLAN_RESET_NORMAL = 1095005001,						//重置
                TOTAL_PAY_PLAN_ABANDON_NORMAL = 1095006001,						//放弃
                TOTAL_PAY_PLAN_UNLOCK_PACK_NORMAL = 1095050001,					//解锁任务包
                TOTAL_PAY_PLAN_REFRESH_PACK_NORMAL = 1095051001,				//刷新任务包
                TOTAL_PAY_PLAN_ABANDON_PACK_NORMAL = 1095052001,				//放弃任务包
                TOTAL_PAY_PLAN_OVERDUE_NORMAL = 1095053001,						//任务已过期
                /** 鹰扬天下*/
                CAMPAIGN_GAIN_CHAPTER_AWARD_LOW = 1100000000, //章节奖励
                /// <summary>
                /// MIDDLE and HIGH follow LOW (1100000000) at +1 and +2. Only LOW carries a
                /// descriptive comment.
                /// </summary>
                CAMPAIGN_GAIN_CHAPTER_AWARD_MIDDLE = 1100000001,
                CAMPAIGN_GAIN_CHAPTER_AWARD_HIGH = 1100000002,
                /// <summary>
                /// Mop-up and its TRY preview share slot 1100001, at trailing 000 and 001.
                /// </summary>
                CAMPAIGN_NORMAL_CAMP_MOP_UP_NORMAL = 1100001000,		//扫荡小兵
                CAMPAIGN_NORMAL_CAMP_MOP_UP_TRY = 1100001001,			//扫荡预览
                /// <summary>
                /// OPEN_HANDLER (1100005000) and FIRST_PASS (1100006000) are declared before the
                /// battle members at 1100002001 to 1100004000. In numeric order, though, they come
                /// last in the campaign group.
                /// </summary>
                CAMPAIGN_OPEN_HANDLER_NORMAL = 1100005000,				//开启功能
                CAMPAIGN_FIRST_PASS_NORMAL = 1100006000,	    		//首通奖励

                /**战斗开始 */
                CAMPAIGN_NORMAL_CAMP_BATTLE_START = 1100002001, 		//战斗开始
                /// <summary>
                /// START is 1100002001, so the outcomes run from 1100002002 to 1100002007. SEND and
                /// REJOIN take the next two 1000 steps, 1100003000 and 1100004000.
                /// </summary>
                CAMPAIGN_NORMAL_CAMP_BATTLE_ATT_WIN = 1100002002, 		    //攻击方胜利 系统
                CAMPAIGN_NORMAL_CAMP_BATTLE_ATT_LOSE = 1100002003, 		    //攻击方失败
                CAMPAIGN_NORMAL_CAMP_BATTLE_DEF_WIN = 1100002004, 		    //防守方胜利
                CAMPAIGN_NORMAL_CAMP_BATTLE_DEF_LOSE = 1100002005, 		    //防守方失败
                CAMPAIGN_NORMAL_CAMP_BATTLE_TAR_WIN = 1100002006, 		    //目标胜利
                CAMPAIGN_NORMAL_CAMP_BATTLE_TAR_LOSE = 1100002007, 		    //目标失败
                CAMPAIGN_NORMAL_CAMP_SEND_NORMAL = 1100003000, 			    //发送
                CAMPAIGN_NORMAL_CAMP_REJOIN_NORMAL = 1100004000,	        //结算

                /*战斗开始 */
                EQUIP_CAMPAIGN_EQUIP_CAMP_BATTLE_START = 1122101001, 		//战斗开始
                /// <summary>
                /// Equipment campaign battles use prefix 1122, with START at 1122101001 and
                /// outcomes at +1 to +6. SEND is 1122102000 and REJOIN is 1122103000.
                /// </summary>
                EQUIP_CAMPAIGN_EQUIP_CAMP_BATTLE_ATT_WIN = 1122101002, 		    //攻击方胜利 系统
                EQUIP_CAMPAIGN_EQUIP_CAMP_BATTLE_ATT_LOSE = 1122101003, 		    //攻击方失败
                EQUIP_CAMPAIGN_EQUIP_CAMP_BATTLE_DEF_WIN = 1122101004, 		    //防守方胜利
                EQUIP_CAMPAIGN_EQUIP_CAMP_BATTLE_DEF_LOSE = 1122101005, 		    //防守方失败
                EQUIP_CAMPAIGN_EQUIP_CAMP_BATTLE_TAR_WIN = 1122101006, 		    //目标胜利
                EQUIP_CAMPAIGN_EQUIP_CAMP_BATTLE_TAR_LOSE = 1122101007, 		    //目标失败
                EQUIP_CAMPAIGN_EQUIP_CAMP_SEND_NORMAL = 1122102000, 			    //普通方式
                EQUIP_CAMPAIGN_EQUIP_CAMP_REJOIN_NORMAL = 1122103000,	//普通方式
                /**扫荡 */
                EQUIP_CAMPAIGN_EQUIP_CAMP_MOP_UP_NORMAL = 1122104000,		//扫荡
                /// <summary>
                /// The TRY preview is one above the mop-up at 1122104000. This is the same pairing
                /// as the campaign mop-up members at 1100001000 and 1100001001.
                /// </summary>
                EQUIP_CAMPAIGN_EQUIP_CAMP_MOP_UP_TRY = 1122104001,			//扫荡预览


                /** 资源类*/
                RESOURCES_GOLD_BUY_NORMAL = 1101011000,							//购买铜币
                /// <summary>
                /// Each resource counter gets its own 10000 block under 1101. For gold, BUY is
                /// 1101011000 and RESET_BUY_TIMES is 1101012000. For iron, the same roles are
                /// 1101021000 and 1101022000, exactly 10000 higher.
                /// </summary>
                RESOURCES_GOLD_RESET_BUY_TIMES_NORMAL = 1101012000,				//重置铜币购买次数
                RESOURCES_IRON_BUY_NORMAL = 1101021000,							//购买精铁
                RESOURCES_IRON_RESET_BUY_TIMES_NORMAL = 1101022000,				//重置精铁购买次数
                RESOURCES_WOOD_BUY_NORMAL = 1101031000,							//购买木材
                RESOURCES_WOOD_RESET_BUY_TIMES_NORMAL = 1101032000,				//重置木材购买次数
                RESOURCES_FOOD_BUY_NORMAL = 1101041000,							//购买谷物
                RESOURCES_FOOD_RESET_BUY_TIMES_NORMAL = 1101042000,				//重置谷物购买次数
                RESOURCES_SILVER_BUY_NORMAL = 1101051000,						//购买银币
                RESOURCES_SILVER_RESET_BUY_TIMES_NORMAL = 1101052000,			//重置银币购买次数
                /// <summary>
                /// Energy adds a third role, RECOVER, at 1101063000, the next 1000 after
                /// RESET_BUY_TIMES.
                /// </summary>
                RESOURCES_ENERGY_BUY_NORMAL = 1101061000,						//购买体力
                RESOURCES_ENERGY_RESET_BUY_TIMES_NORMAL = 1101062000,			//重置体力购买次数
                RESOURCES_ENERGY_RECOVER_NORMAL = 1101063000,					//体力恢复
                /// <summary>
                /// The decorate counter keeps BUY at 1000 and RESET_BUY_TIMES at 2000 within its
                /// block (1101071000 and 1101072000). The plain RESET, however, sits at 0, giving
                /// 1101070000.
                /// </summary>
                RESOURCES_DECORATE_TIMES_RESET_NORMAL = 1101070000,		        //装潢次数的重置
                RESOURCES_DECORATE_TIMES_BUY_NORMAL = 1101071000,				//装潢次数的购买
                RESOURCES_DECORATE_TIMES_RESET_BUY_TIMES_NORMAL = 1101072000,	//重置装潢次数购买次数
                /// <summary>
                /// Office-award counters follow the decorate layout: RESET is 1101080000, BUY is
                /// 1101081000 and RESET_BUY_TIMES is 1101082000.
                /// </summary>
                RESOURCES_OFFICE_AWARD_EXPLOIT_TIMES_RESET_NORMAL = 1101080000,		//军功领取次数重置
                RESOURCES_OFFICE_AWARD_EXPLOIT_TIMES_BUY_NORMAL = 1101081000,		//军功领取次数购买
                RESOURCES_OFFICE_AWARD_EXPLOIT_TIMES_RESET_BUY_TIMES_NORMAL = 1101082000,	//重置军功领取次数购买次数
                RESOURCES_BOOM_BUY_NORMAL = 1101091000,							//购买繁荣度
                RESOURCES_BOOM_RESET_BUY_TIMES_NORMAL = 1101092000,				//重置繁荣度购买次数
                RESOURCES_BOOM_RECOVER_NORMAL = 1101093000,						//繁荣度恢复
                RESOURCES_PRESTIGE_BUY_NORMAL = 1101101000,						//购买声望
                RESOURCES_PRESTIGE_RESET_BUY_TIMES_NORMAL = 1101102000,			//重置声望购买次数
                RESOURCES_SYCEE_BUY_NORMAL = 1101111000,						//购买元宝
                RESOURCES_SYCEE_RESET_BUY_TIMES_NORMAL = 1101112000,			//重置元宝购买次数
                /// <summary>
                /// Hunt treasure puts BUY at 1101121000 and RESET_BUY_TIMES at 1101122000. Its
                /// plain RESET is at 1101123000, in the third position, where decorate uses
                /// position zero. The role of a trailing digit therefore depends on which counter
                /// it belongs to.
                /// </summary>
                RESOURCES_HUNT_TREASURE_FREE_TIMES_BUY_NORMAL = 1101121000,		//购买寻宝免费次数
                RESOURCES_HUNT_TREASURE_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101122000,//重置寻宝免费购买次数
                RESOURCES_HUNT_TREASURE_FREE_TIMES_RESET_NORMAL = 1101123000,	//重置寻宝免费次数
                /// <summary>
                /// The three equipment treasure tiers take consecutive 10000 blocks, 1101131000,
                /// 1101141000 and 1101151000. Each has BUY, RESET_BUY_TIMES and RECOVER at 1000,
                /// 2000 and 3000.
                /// </summary>
                RESOURCES_NORMAL_EQUIP_TREASURE_FREE_TIMES_BUY_NORMAL = 1101131000,	 //购买普通锻造免费次数
                RESOURCES_NORMAL_EQUIP_TREASURE_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101132000,//重置普通锻造免费购买次数
                RESOURCES_NORMAL_EQUIP_TREASURE_FREE_TIMES_RECOVER_NORMAL = 1101133000, //普通锻造恢复
                RESOURCES_MIDDLE_EQUIP_TREASURE_FREE_TIMES_BUY_NORMAL = 1101141000,	 //购买中级锻造免费次数
                RESOURCES_MIDDLE_EQUIP_TREASURE_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101142000,//重置中级锻造免费购买次数
                RESOURCES_MIDDLE_EQUIP_TREASURE_FREE_TIMES_RECOVER_NORMAL = 1101143000, //中级锻造恢复
                RESOURCES_HIGH_EQUIP_TREASURE_FREE_TIMES_BUY_NORMAL = 1101151000,	 //购买高级锻造免费次数
                RESOURCES_HIGH_EQUIP_TREASURE_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101152000,//重置高级锻造免费购买次数
                RESOURCES_HIGH_EQUIP_TREASURE_FREE_TIMES_RECOVER_NORMAL = 1101153000, //高级锻造恢复
                RESOURCES_CONTRIBUTIONS_BUY_NORMAL = 1101161000,						//购买贡献值
                RESOURCES_CONTRIBUTIONS_RESET_BUY_TIMES_NORMAL = 1101162000,			//重置贡献值购买次数
                RESOURCES_ACTIVENESS_BUY_NORMAL = 1101171000,						//购买活跃度
                RESOURCES_ACTIVENESS_RESET_BUY_TIMES_NORMAL = 1101172000,			//重置活跃度购买次数
                RESOURCES_LEGION_ACTIVENESS_BUY_NORMAL = 1101181000,						//购买军团活跃度
                RESOURCES_LEGION_ACTIVENESS_RESET_BUY_TIMES_NORMAL = 1101182000,			//重置军团活跃度购买次数
                RESOURCES_ACHIEVEMENT_BUY_NORMAL = 1101191000,						//购买成就点
                RESOURCES_ACHIEVEMENT_RESET_BUY_TIMES_NORMAL = 1101192000,			//重置活成就点购买次数
                /// <summary>
                /// Equipment expedition (1101211000) is declared before legion welfare
                /// (1101201000). Values, not source order, decide where each appears in numeric
                /// listings.
                /// </summary>
                RESOURCES_EQUIP_EXPEDITION_TIMES_BUY_NORMAL = 1101211000,			//购买装备副本挑战次数
                RESOURCES_EQUIP_EXPEDITION_TIMES_RESET_BUY_TIMES_NORMAL = 1101212000,//重置装备副本挑战购买次数
                RESOURCES_EQUIP_EXPEDITION_TIMES_RESET_NORMAL = 1101213000,			//重置装备副本挑战次数
                RESOURCES_LEG_WELFARE_TIMES_BUY_NORMAL = 1101201000,			//购买军团福利
                RESOURCES_LEG_WELFARE_TIMES_RESET_BUY_TIMES_NORMAL = 1101202000,	//重置军团福利购买次数
                RESOURCES_LEG_WELFARE_TIMES_RESET_NORMAL = 1101203000,				//重置军团福利次数
                RESOURCES_COLISEUM_SCORE_BUY_NORMAL = 1101221000,	 //购买斗剑场积分
                RESOURCES_COLISEUM_SCORE_RESET_BUY_TIMES_NORMAL = 1101222000,//重置斗剑场积分购买次数
                RESOURCES_COLISEUM_CHALLENGE_TIMES_BUY_NORMAL = 1101231000,	 //购买斗剑场挑战次数
                RESOURCES_COLISEUM_CHALLENGE_TIMES_RESET_BUY_TIMES_NORMAL = 1101232000,//重置斗剑场挑战购买次数
                RESOURCES_COLISEUM_CHALLENGE_TIMES_RESET_NORMAL = 1101233000, //重置斗剑场挑战次数
                /// <summary>
                /// Recruitment free-time counters use the blocks at 1101241000 and 1101251000. The
                /// legion activity welfare counters that follow fit inside the same 1101250000
                /// block, at 1101254000 to 1101256000. A 10000 block therefore does not always
                /// identify a single resource.
                /// </summary>
                RESOURCES_GENERAL_TREASURE_COIN_FREE_TIMES_BUY_NORMAL = 1101241000,			//购买铜币招募免费次数
                RESOURCES_GENERAL_TREASURE_COIN_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101242000,//重置铜币招募免费购买次数
                RESOURCES_GENERAL_TREASURE_COIN_FREE_TIMES_RECOVER_NORMAL = 1101243000,		//铜币招募免费恢复
                RESOURCES_GENERAL_TREASURE_GOLD_FREE_TIMES_BUY_NORMAL = 1101251000,			//购买元宝招募免费次数
                RESOURCES_GENERAL_TREASURE_GOLD_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101252000,//重置元宝招募免费购买次数
                RESOURCES_GENERAL_TREASURE_GOLD_FREE_TIMES_RECOVER_NORMAL = 1101253000,		//元宝招募免费恢复
                RESOURCES_LEG_ACT_WELFARE_TIMES_BUY_NORMAL = 1101254000,			//购买军团活动福利
                RESOURCES_LEG_ACT_WELFARE_TIMES_RESET_BUY_TIMES_NORMAL = 1101255000,	//重置军团活动福利购买次数
                RESOURCES_LEG_ACT_WELFARE_TIMES_RESET_NORMAL = 1101256000,				//重置军团活动福利次数
                /// <summary>
                /// Legion campaign, weekly mission, month card and permanent card counters run in
                /// 10000 blocks from 1101261000 to 1101293000. Each has BUY, RESET_BUY_TIMES and
                /// RESET at 1000, 2000 and 3000.
                /// </summary>
                RESOURCES_LEGION_CAMPAIGN_CHALLANGE_TIMES_BUY_NORMAL = 1101261000,
                RESOURCES_LEGION_CAMPAIGN_CHALLANGE_TIMES_RESET_BUY_TIMES_NORMAL = 1101262000,
                RESOURCES_LEGION_CAMPAIGN_CHALLANGE_TIMES_RESET_NORMAL = 1101263000,
                RESOURCES_WEEK_MISS_TIMES_BUY_NORMAL = 1101271000,
                RESOURCES_WEEK_MISS_TIMES_RESET_BUY_TIMES_NORMAL = 1101272000,
                RESOURCES_WEEK_MISS_TIMES_RESET_NORMAL = 1101273000,
                RESOURCES_MONTH_CARD_REW_TIMES_BUY_NORMAL = 1101281000,
                RESOURCES_MONTH_CARD_REW_TIMES_RESET_BUY_TIMES_NORMAL = 1101282000,
                RESOURCES_MONTH_CARD_REW_TIMES_RESET_NORMAL = 1101283000,
                RESOURCES_PERM_CARD_REW_TIMES_BUY_NORMAL = 1101291000,
                RESOURCES_PERM_CARD_REW_TIMES_RESET_BUY_TIMES_NORMAL = 1101292000,
                RESOURCES_PERM_CARD_REW_TIMES_RESET_NORMAL = 1101293000,
                /// <summary>
                /// Roulette counters take 1101301000 to 1101313000. The free and ordinary roulette
                /// counters are separate 10000 blocks with the same three roles.
                /// </summary>
                RESOURCES_ROULETTE_FREE_TIMES_BUY_NORMAL = 1101301000,					 //购买免费转盘次数
                RESOURCES_ROULETTE_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101302000,		 //重置免费转盘购买次数
                RESOURCES_ROULETTE_FREE_TIMES_RESET_NORMAL = 1101303000,				 //免费转盘重置
                RESOURCES_ROULETTE_TIMES_BUY_NORMAL = 1101311000,						 //普通转盘购买次数
                RESOURCES_ROULETTE_TIMES_RESET_BUY_TIMES_NORMAL = 1101312000,			 //普通转盘重置购买次数
                RESOURCES_ROULETTE_TIMES_RESET_NORMAL = 1101313000,						 //普通转盘重置
                RESOURCES_LOGIN_AWARD_TIMES_BUY_NORMAL = 1101321000,					 //购买登录奖励次数
                RESOURCES_LOGIN_AWARD_TIMES_RESET_BUY_TIMES_NORMAL = 1101322000,		 //重置登录奖励购买次数
                RESOURCES_LOGIN_AWARD_TIMES_RESET_NORMAL = 1101323000,					 //重置登录奖励次数
                RESOURCES_NOVICE_PACKS_TIMES_BUY_NORMAL = 1101331000,					 //购买新手礼包次数
                RESOURCES_NOVICE_PACKS_TIMES_RESET_BUY_TIMES_NORMAL = 1101332000,		 //重置新手礼包购买次数
                RESOURCES_NOVICE_PACKS_TIMES_RESET_NORMAL = 1101333000,					 //重置新手礼包次数
                /// <summary>
                /// From here, the escort counters are spaced 5000 apart rather than 10000. ESCORT
                /// starts at 1101340000, ESC_REF at 1101345000, ESC_OTH at 1101350000 and ESC_ROB
                /// at 1101355000. Each uses three consecutive 1000 steps beginning at 000.
                /// </summary>
                RESOURCES_ESCORT_TIMES_BUY_NORMAL = 1101340000,						//购买护送次数
                RESOURCES_ESCORT_TIMES_RESET_BUY_TIMES_NORMAL = 1101341000,			//重置护送购买次数
                RESOURCES_ESCORT_TIMES_RESET_NORMAL = 1101342000,					//重置护送次数

                RESOURCES_ESC_REF_TIMES_BUY_NORMAL = 1101345000,					//购买护送刷新次数
                RESOURCES_ESC_REF_TIMES_RESET_BUY_TIMES_NORMAL = 1101346000,		//重置护送刷新购买次数
                RESOURCES_ESC_REF_TIMES_RESET_NORMAL = 1101347000,					//重置护送刷新次数

                RESOURCES_ESC_OTH_TIMES_BUY_NORMAL = 1101350000,					//购买被抢护送次数
                RESOURCES_ESC_OTH_TIMES_RESET_BUY_TIMES_NORMAL = 1101351000,		//重置被抢护送购买次数
                RESOURCES_ESC_OTH_TIMES_RESET_NORMAL = 1101352000,					//重置被抢护送次数


                RESOURCES_ESC_ROB_TIMES_BUY_NORMAL = 1101355000,					//购买劫取护送次数
                RESOURCES_ESC_ROB_TIMES_RESET_BUY_TIMES_NORMAL = 1101356000,		//重置劫取护送购买次数
                RESOURCES_ESC_ROB_TIMES_RESET_NORMAL = 1101357000,					//重置劫取护送次数
                /// <summary>
                /// The star-level decorate counters pack three roles into consecutive 1000 steps,
                /// with no spacing between levels. ONE_STAR runs from 1101358000 to 1101360000 and
                /// TWO_STAR starts at 1101361000, so each level starts exactly 3000 above the
                /// previous one.
                /// </summary>
                RESOURCES_ONE_STAR_DECORATE_TIMES_RESET_NORMAL = 1101358000,		//1星装潢次数的重置
                RESOURCES_ONE_STAR_DECORATE_TIMES_BUY_NORMAL = 1101359000,			//1星装潢购买次数的重置
                RESOURCES_ONE_STAR_DECORATE_TIMES_RESET_BUY_TIMES_NORMAL = 1101360000,//1星装潢重置次数购买次数的重置

                RESOURCES_TWO_STAR_DECORATE_TIMES_RESET_NORMAL = 1101361000,		//2星装潢次数的重置
                RESOURCES_TWO_STAR_DECORATE_TIMES_BUY_NORMAL = 1101362000,			//2星装潢购买次数的重置
                RESOURCES_TWO_STAR_DECORATE_TIMES_RESET_BUY_TIMES_NORMAL = 1101363000, //2星装潢重置次数购买次数的重置

                RESOURCES_THREE_STAR_DECORATE_TIMES_RESET_NORMAL = 1101364000,		    //3星装潢次数的重置
                RESOURCES_THREE_STAR_DECORATE_TIMES_BUY_NORMAL = 1101365000,			//3星装潢购买次数的重置
                RESOURCES_THREE_STAR_DECORATE_TIMES_RESET_BUY_TIMES_NORMAL = 1101366000,//3星装潢重置次数购买次数的重置

                RESOURCES_FOUR_STAR_DECORATE_TIMES_RESET_NORMAL = 1101367000,		    //4星装潢次数的重置
                RESOURCES_FOUR_STAR_DECORATE_TIMES_BUY_NORMAL = 1101368000,				//4星装潢购买次数的重置
                RESOURCES_FOUR_STAR_DECORATE_TIMES_RESET_BUY_TIMES_NORMAL = 1101369000, //4星装潢重置次数购买次数的重置

                /// <summary>
                /// Escort gain and soldier dial counters return to 10000 spacing at 1101370000 and
                /// 1101380000. Each has BUY, RESET_BUY_TIMES and RESET at 000, 1000 and 2000 within
                /// its block.
                /// </summary>
                RESOURCES_ESCORT_GAIN_BUY_TIMES_BUY_NORMAL = 1101370000,							//护送挑战购买的购买
                RESOURCES_ESCORT_GAIN_BUY_TIMES_RESET_BUY_TIMES_NORMAL = 1101371000,				//护送挑战购买次数的重置
                RESOURCES_ESCORT_GAIN_BUY_TIMES_RESET_NORMAL = 1101372000,							//护送挑战购买的重置
                RESOURCES_SOLDIER_DIAL_FREE_TIMES_BUY_NORMAL = 1101380000,							//兵种转盘免费次数的购买
                RESOURCES_SOLDIER_DIAL_FREE_TIMES_RESET_BUY_TIMES_NORMAL = 1101381000,				//兵种转盘免费次数的重置
                RESOURCES_SOLDIER_DIAL_FREE_TIMES_RESET_NORMAL = 1101382000,						//兵种转盘免费次数的重置

                /// <summary>
                /// Week card counters sit at 1101510000 to 1101512000, numerically above
                /// RESOURCES_PRODUCE_NORMAL even though they are declared before it.
                /// </summary>
                RESOURCES_WEEK_CARD_REW_TIMES_BUY_NORMAL = 1101510000,										//周卡每日奖励次数的购买
                RESOURCES_WEEK_CARD_REW_TIMES_RESET_BUY_TIMES_NORMAL = 1101511000,							//周卡每日奖励次数购买的重置
                RESOURCES_WEEK_CARD_REW_TIMES_RESET_NORMAL = 1101512000,									//奖励次数的重置

                /// <summary>
                /// At 1101500000, this member stands alone and is not part of any BUY/RESET triple.
                /// It is declared last in the resources group but sorts below the week card
                /// counters.
                /// </summary>
                RESOURCES_PRODUCE_NORMAL = 1101500000,									//城建提供

                /** 技能模块*/
                ROLE_SKILL_UPGRADE_NORMAL = 1102001000,							//技能升级
                /// <summary>
                /// Skill upgrade and the two reset forms take consecutive 1000 steps, from
                /// 1102001000 to 1102003000. The two reset members share the same descriptive
                /// comment, so only their names and values tell them apart.
                /// </summary>
                ROLE_SKILL_RESET_NORMAL = 1102002000,							//技能重置
                ROLE_SKILL_OWNER_RESET_ALL = 1102003000,						//技能重置

                /** 科技模块*/
                SCIENCE_PRODUCE_NORMAL = 1103001000, 				//普通方式
                /// <summary>
                /// Science production steps end in 000, at 1103001000 and 1103002000. The soldier
                /// and goods production members end in 001 instead; SOLDIER_PRODUCE_NORMAL, for
                /// example, is 1080001001.
                /// </summary>
                SCIENCE_CANCEL_PRODUCE_NORMAL = 1103002000, 		//普通方式
                /// <summary>
                /// Science speed-ups number their forms from 000: SYCEE is 1103003000, GOODS
                /// 1103003001, AUTO_BUY 1103003002 and VIP 1103003003. Building, soldier and goods
                /// speed-ups start at 001 instead, for example BUILDING_BUILDING_SPEED_UP_SYCEE at
                /// 1070016001. The same form therefore ends in different digits depending on the
                /// group.
                /// </summary>
                SCIENCE_PRODUCE_SPEED_UP_SYCEE = 1103003000, 		//元宝
                SCIENCE_PRODUCE_SPEED_UP_GOODS = 1103003001, 		//物品
                SCIENCE_PRODUCE_SPEED_UP_GOODS_AUTO_BUY = 1103003002,//物品
                SCIENCE_PRODUCE_SPEED_UP_VIP = 1103003003,	 		//VIP免费加速时间

                /** 商城模块*/
                SHOP_NORMAL_OPEN_NORMAL = 1104010000, 				//打开普通商店
                /// <summary>
                /// Each shop has an OPEN and BUY pair one 1000 step apart. For the normal shop
                /// these are 1104010000 and 1104011000. The auto-buy shop starts one step further
                /// on, at 1104021000 and 1104022000.
                /// </summary>
                SHOP_NORMAL_BUY_NORMAL = 1104011000,	 				//普通商店购买
                SHOP_AUTO_BUY_OPEN_NORMAL = 1104021000, 				//打开自动购买商店
                SHOP_AUTO_BUY_BUY_NORMAL = 1104022000,	 				//自动购买商店购买
                SHOP_LEGION_PERSON_OPEN_NORMAL = 1104031000, 		//打开军团个人商店
                SHOP_LEGION_PERSON_BUY_NORMAL = 1104032000,	 		//军团个人商店购买
                SHOP_LEGION_OPEN_NORMAL = 1104041000, 				//打开军团商店
                SHOP_LEGION_BUY_NORMAL = 1104042000,	 				//军团商店购买
                SHOP_COLISEUM_OPEN_NORMAL = 1104051000, 				//打开斗剑商店
                SHOP_COLISEUM_BUY_NORMAL = 1104052000,	 			//斗剑商店购买
                SHOP_TIME_LIMIT_DISCOUNT_OPEN_NORMAL = 1104061000, 	//打开限时折扣
                SHOP_TIME_LIMIT_DISCOUNT_BUY_NORMAL = 1104062000,	//限时折扣购买
                /// <summary>
                /// SHOP_CLOSE_NORMAL at 1104500000 sits far above the shop pairs. SHOPPING_CAR_BUY
                /// at 1104071000, declared after it, falls numerically between the time-limited
                /// discount pair and this close member.
                /// </summary>
                SHOP_CLOSE_NORMAL = 1104500000,							//关闭商店
                SHOP_SHOPPING_CAR_BUY = 1104071000,						//购物车购买



                /** ---------------------------------------------
                 * 寻宝宝箱
                 ------------------------------------------------*/
                HUNT_TREASURE_OPEN_GOODS = 1106010000,						//物品开启
                /// <summary>
                /// The four opening forms share slot 1106010, with trailing 000 to 003 and GOODS
                /// first. DISPLAY_AWARD moves to the next 1000 step, 1106011000.
                /// </summary>
                HUNT_TREASURE_OPEN_SYCEE = 1106010001,						//元宝开启
                HUNT_TREASURE_OPEN_FREE = 1106010002,						//免费开启
                HUNT_TREASURE_OPEN_MORE = 1106010003,						//开箱多余物品放入背包
                HUNT_TREASURE_DISPLAY_AWARD_NORMAL = 1106011000,			//显示奖励


                /** ---------------------------------------------
                 * 装备锻造
                 ------------------------------------------------*/
                DEPRECATED_EQUIP_TREASURE_OPEN_SYCEE = 1106020000,						//元宝开启
                /// <summary>
                /// These DEPRECATED_ members and the EQUIP_TREASURE_ members below use the same
                /// last six digits, 020000 to 020002, and differ only in prefix, 1106 versus 1107.
                /// The DEPRECATED_ values also share 1106 with the hunt treasure members above.
                /// </summary>
                DEPRECATED_EQUIP_TREASURE_OPEN_FREE = 1106020001,						//免费开启
                DEPRECATED_EQUIP_TREASURE_OPEN_MORE = 1106020002,						//额外物品放入背包


                /** ---------------------------------------------
                 * 装备锻造 新版
                 ------------------------------------------------*/
                EQUIP_TREASURE_OPEN_SYCEE = 1107020000,						//元宝开启
                /// <summary>
                /// This layout adds OPEN_GOODS at 1107020003, after SYCEE, FREE and MORE. In the
                /// hunt treasure slot, by contrast, GOODS is the first form, at 1106010000.
                /// </summary>
                EQUIP_TREASURE_OPEN_FREE = 1107020001,						//免费开启
                EQUIP_TREASURE_OPEN_MORE = 1107020002,						//额外物品放入背包
                EQUIP_TREASURE_OPEN_GOODS = 1107020003,						//物品开启



                /** ---------------------------------------------
                 * 招募
                 ------------------------------------------------*/
                GENERAL_TREASURE_OPEN_SYCEE = 1124001001,					//元宝开启
                /// <summary>
                /// Recruitment opening forms share slot 1124001, with trailing 001 to 008. Buying a
                /// place takes the next step, 1124002001.
                /// </summary>
                GENERAL_TREASURE_OPEN_COIN = 1124001002,					//铜币开启
                GENERAL_TREASURE_OPEN_HIGH_SYCEE = 1124001003,				//高级元宝开启
                GENERAL_TREASURE_OPEN_FREE_SYCEE = 1124001004,				//元宝免费开启
                GENERAL_TREASURE_OPEN_FREE_COIN = 1124001005,				//铜币免费开启
                GENERAL_TREASURE_OPEN_GOODS_COIN_OPEN = 1124001006,			//物品开启铜币寻访
                GENERAL_TREASURE_OPEN_GOODS_SYCEE_OPEN = 1124001007,		//物品开启元宝寻访
                GENERAL_TREASURE_OPEN_GOODS_HIGH_SYCEE_OPEN = 1124001008,	//物品开启高级寻访
                GENERAL_TREASURE_OPEN_PLACE_NORMAL = 1124002001,			//购买坑位

                /** ---------------------------------------------
                 * 排行领取奖励
                 ------------------------------------------------*/
                RANK_GAIN_AWARD_NORMAL = 1108001000,							//普通方式

                /** ---------------------------------------------
                 * 赠送
                 ------------------------------------------------*/
                FRIEND_PRESENT_GIFT_NORMAL = 1120001000,					//赠送给好友
                /** ---------------------------------------------
                 * 领取
                 ------------------------------------------------*/
                FRIEND_GAIN_GIFT_NORMAL = 1120002000,						//领取好友赠送

                /** ---------------------------------------------
                 * 提取附件
                 ------------------------------------------------*/
                MAIL_GAIN_APPENDIX_NORMAL = 1121001000,						//提取附件

                /** ---------------------------------------------
                 * 邮件发奖
                 ------------------------------------------------*/
                MAIL_AWARD_PRIZE_ENTER_GAME = 1121002000,					//入门礼包
                /// <summary>
                /// The MAIL_AWARD_PRIZE members share slot 1121002: ENTER_GAME at 000, GM at 001
                /// and MAIL_TASK at 002. The attachment member above is one step lower, at
                /// 1121001000.
                /// </summary>
                MAIL_AWARD_PRIZE_GM = 1121002001,							//GM发送
                MAIL_AWARD_PRIZE_MAIL_TASK = 1121002002,					//邮件任务


                /** ---------------------------------------------
                 * 礼包#-----------------------------------------*/

                GIFT_GAIN_GROW_GIFT_NORMAL = 1125011000,					//成长礼包奖励
                /// <summary>
                /// Gift gains and gift-side purchases use separate 10000 groups. The gains are
                /// 1125011000 to 1125013000, and the purchase-side members start at 1125021000.
                /// </summary>
                GIFT_GAIN_LEVEL_GIFT_NORMAL = 1125012000,					//等级礼包奖励
                GIFT_GAIN_STAR_SERVER_GIFT_NORMAL = 1125013000,				//合服礼包奖励


                GIFT_BUY_GROW_GIFT_NORMAL = 1125021000,						//成长礼包购买
                GIFT_GAIN_COUNT_PAY_GIFT_NORMAL = 1125022000,				//领取累充礼包
                /// <summary>
                /// At 1125023000 this is the third member of the 1125021000 group. Numerically it
                /// sits with the purchase and count-pay gift members rather than the gains above.
                /// </summary>
                GIFT_GAIN_ROB_CITY_NORMAL = 1125023000,                  //掠夺  运送  护送领取城池货物奖励

                /** ---------------------------------------------
                 * 军团名城攻防, 攻击方-主城点击沿矿直达发起攻击
                 ------------------------------------------------*/
                /**战斗开始 */
                LEGION_LEGION_CAMP_BATTLE_START = 1069013001, 			//战斗开始
                /// <summary>
                /// Legion camp battles continue the 1069 legion sequence after
                /// LEGION_TRANSFER_NORMAL at 1069012001. START is 1069013001, the outcomes are at
                /// +1 to +6, SEND is 1069014000 and REJOIN is 1069015000.
                /// </summary>
                LEGION_LEGION_CAMP_BATTLE_ATT_WIN = 1069013002, 		    //攻击方胜利 系统
                LEGION_LEGION_CAMP_BATTLE_ATT_LOSE = 1069013003, 		    //攻击方失败
                LEGION_LEGION_CAMP_BATTLE_DEF_WIN = 1069013004, 		    //防守方胜利
                LEGION_LEGION_CAMP_BATTLE_DEF_LOSE = 1069013005, 		    //防守方失败
                LEGION_LEGION_CAMP_BATTLE_TAR_WIN = 1069013006, 		    //目标胜利
                LEGION_LEGION_CAMP_BATTLE_TAR_LOSE = 1069013007, 		    //目标失败
                LEGION_LEGION_CAMP_SEND_NORMAL = 1069014000, 			    //普通方式
                LEGION_LEGION_CAMP_REJOIN_NORMAL = 1069015000,	//普通方式

                /** ---------------------------------------------
                 * 领取军团名城奖励
                 ------------------------------------------------*/
                LEGION_GAIN_LEGION_CAMPAIGN_LEVELS_AWARD_BOSS = 1069016000,	//至尊奖励
                /// <summary>
                /// BOSS at 1069016000 and NORMAL at 1069016001 share slot 1069016. Here the base
                /// value belongs to the BOSS form, and NORMAL is the +1 variant.
                /// </summary>
                LEGION_GAIN_LEGION_CAMPAIGN_LEVELS_AWARD_NORMAL = 1069016001,	//关卡奖励
                /// <summary>
                /// The reset, join-award and recruit members continue the 1000 steps at 1069017000,
                /// 1069018000 and 1069019000. Like the camp send and rejoin members, they end in
                /// 000.
                /// </summary>
                LEGION_LEGION_CAMPAIGN_RESET_NORMAL = 1069017000,	//军团名城普通重置 军团未达到一定等级重制间隔策划配置


                /** ---------------------------------------------
                 * 接受军团联盟
                 ------------------------------------------------*/
                LEGION_RECEIVE_JOIN_AWARD_NORMAL = 1069018000,								//普通方式


                /** ---------------------------------------------
                 * 招募
                 ------------------------------------------------*/
                LEGION_RECRUIT_NORMAL = 1069019000,										//军团招募武将

                /** ---------------------------------------------
                 * 皇威赐福
                 ------------------------------------------------*/
                IMPERIAL_AWARD_CREATE_NORMAL = 1127001000,							//普通方式
                /// <summary>
                /// Creation and gain use 1127001000 and 1127002000, the only members whose values
                /// start with 1127.
                /// </summary>
                IMPERIAL_AWARD_GAIN_NORMAL = 1127002000,							//查收


                /** ---------------------------------------------
                 * 在线奖励
                 ------------------------------------------------*/
                ONLINE_AWARD_GAIN_NORMAL = 1128101000,							//查收
                /// <summary>
                /// Online and tomorrow awards share one layout under prefixes 1128 and 1129: GAIN
                /// ends in 101000 and UNLOCK_NEXT ends in 102000.
                /// </summary>
                ONLINE_AWARD_UNLOCK_NEXT = 1128102000,							//解锁下一个


                /** ---------------------------------------------
                 * 明日有力
                 ------------------------------------------------*/
                TOMORROW_POWER_AWARD_GAIN_NORMAL = 1129101000,							//查收
                /// <summary>
                /// At 1129102000, this mirrors ONLINE_AWARD_UNLOCK_NEXT at 1128102000, one prefix
                /// higher.
                /// </summary>
                TOMORROW_POWER_AWARD_UNLOCK_NEXT = 1129102000,							//解锁下一个
                /** ---------------------------------------------
                 * 登录礼包
                 ------------------------------------------------*/
                LOGIN_AWARD_GAIN_NORMAL = 1130001000,							//查收

                /** ---------------------------------------------
                 * 开服活动特卖
                 ------------------------------------------------*/
                OS_ACTIVITY_BUY_SPECIALS_NORMAL = 1131001000,							//特餐购买


                /** ---------------------------------------------
                 * 兵种转盘
                 ------------------------------------------------*/
                SOLDIER_DIAL_TURN_NORMAL = 1132001000,							//转盘转动
                /// <summary>
                /// FREE is TURN_NORMAL + 1: 1132001000 + 1 = 1132001001. TURN_TEN on the next line
                /// is +2.
                /// </summary>
                SOLDIER_DIAL_TURN_FREE = 1132001001,							//免费转动
                /// <summary>
                /// At 1132001002, this is the largest value declared, so the members span
                /// 1000000000 to 1132001002.
                /// </summary>
                SOLDIER_DIAL_TURN_TEN = 1132001002,							//兵种转换10连抽

    }
}
