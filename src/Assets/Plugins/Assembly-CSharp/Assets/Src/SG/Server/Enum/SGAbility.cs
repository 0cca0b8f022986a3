namespace Assets.Src.SG.Server.Enum
{
    public enum SGAbility
    {
        #region buff类 9开头
        BUFF_NO_ACTION = 900, // 禁止行动
        BUFF_HP_INC = 901, // 吸收伤害
        BUFF_HP_INC_PCT = 902, // 百分比吸收伤害
        BUFF_HP_RED = 903, // 免伤
        BUFF_HP_RED_PCT = 904, // 百分比免伤
        BUFF_BETRAY = 905, // 背叛
        BUFF_BLIND = 906, // 失明
        BUFF_ABSORB_DAMAGE = 907, // 武力角色伤害时给目标增加伤害类Buff
        #endregion
        #region 技能类 10开头
        SKILL_TARGET_NUMBER = 1000, // 技能目标数量
        SKILL_BOUT_TIMES = 1001, // 伤害技能回合次数 对于2100006用来做不同目标加暴击倍率，最高上限
        SKILL_DAMAGE_PCT = 1002, // 技能状态下伤害百分比
        SKILL_TARGET_HARM = 1003, //技能目标伤害
        SKILL_TARGET_CURE = 1004, //技能目标治疗
        BUFF_MAX_LIFE_CYCLE = 1006, // Buff类型最大生命周期
        SKILL_COST_MP = 1007, // 技能消耗
        SKILL_ADD_MP = 1008, // 技能获得
        RAID_SHARES = 1009, //抢夺份数
        ROB_SHARES = 1010, //偷取份数
        PAY_PLAN_PRICE = 1011, //充值档位价格
        MISS_INDEX = 1012, //技能直接增加的副本（科技用来提高关卡通关时间的）
        #endregion
        #region Item 20开头
        PRODUCE_MAX_WAITING_SIZE = 2004, //生产队列的最大允许排队数
        PRODUCE_RESTITUTION_RATE = 2005, //退回的生产材料比例
        EQUIP_TOP_STREN_LEVEL = 2006, // 装备强化开启条件 强化等级
        EQUIP_TOP_STAR_LEVEL = 2007, // 装备强化开启条件 升星等级
        EQUIP_STREN_DEMOTION_BY_UPSTAR = 2008, // 装备升星重置强化等级
        GOODS_EQU_STREN_SUCC_INC = 2009, // 装备强化成功率增加
        VIP_EQU_STREN_SUCC_INC_PCT = 2010, // vip成功率增加
        EQUIP_INTENSITY = 2011, // 资源强度计算的装备强度
        GOODS_PRD_SPEED_TIME = 2012, //建筑升级产出效果,秒/次
        GOODS_BUI_SPEED_TIME = 2013, //建筑升级加速效果
        LEGION_MAX_APPLICANT_NUM = 2014, //军团申请列表上限
        LEGION_MAX_MEMBER_NUM = 2015, //军团成员总数
        LEGION_RECRUIT_CD = 2016,//军团对外招募时间
        MAX_UNLOCK_MISS_NUM = 2022,//武功未提升上限（超过要解锁）
        MAX_ACCEPT_MISS_NUM = 2023,//武功接受上限
        TOP_MISS_STAR = 2024,//武功提升上限
        MAX_ALLOCATE_TIMES = 2027,//武功洗点次数
        MISS_MAX_NUM = 2028,//武功训练提升数目
        TOP_LEGION_ACTIVENESS_LEVEL = 2030,//军团活力等级   军团等级≥多少级，才能通过提升军团活力来间接提升武将等级
        MAX_LEGION_ACTIVENESS_EXP = 2031,//军团活力经验  每提升一个军团等级需要的军团活力经验
        GOODS_GENERAL_EXP = 2032,//特定道具增加武将经验
        GENERAL_FEED_EXP = 2033,//武将喂养增加武将经验
        GOODS_SKILL_EXP = 2034,//特定道具增加武将技能经验
        GENERAL_UPGRADE_COST_ERROR = 2037,//武将升级误差系数基准值
        GOODS_BASE_PRD_TIME = 2040, // 基础道具产出时间
        SOLDIER_BASE_PRD_TIME = 2041, // 招募基础产出时间
        SOLDIER_BASE_TRANS_TIME = 2042, // 兵员调动基础时间
        VIP_CD_RED = 2048,//通用联盟技能VIP特权，冷却时间缩短
        ROULETTE_TURN_TIMES_POINTS = 2052,//转盘历史转动次数积分
        GENERAL_TRAINING_EXP = 2054, // 特定道具增加武将经验(武将培养)
        MULT_EQUIP_CHIP_CONVERSION = 2055, // 装备碎片转换倍率基准值
        EQUIP_STREN_DISCOUNT = 2064, // 全部装备强化折扣
        EQUIP_STREN_SUCC_INC_PCT = 2065, //  装备强化成功率增加
        RESOURCE_RECOVER_INC = 2066, // 资源恢复增加
        RESOURCE_RECOVER_INC_PCT = 2067, // 百分比资源恢复增加
        MEAL_INC_PCT = 2068, // 百分比一荤两素
        BATTLE_AWARD_INC_PCT = 2069, // 百分比战功奖励
        BATTLE_AWARD_INC = 2070, // 战功
        RANK_AWARD_INC = 2071, // 排行榜奖励
        RANK_AWARD_INC_PCT = 2072, // 百分比排行榜奖励
        RESOURCE_DISCOUNT = 2073, // 百分比资源建设折扣
        PERIOD_ACTIVITY_PACK = 2074, // 限时活动礼包
        LEGION_TECH_CONT_REWARD_RATE = 2076, // 军团科技奖励功勋基础比例
        LEGION_TECH_CONT_DISCOUNT = 2077, // 军团技能功勋折扣
        BATTLE_EXP_AWARD_INC_PCT = 2078, // 可选将多加经验
        MINE_OUT_PUT_INC_PCT = 2079, // 增加金矿出产
        PAY_PLAN_SYSCEE = 2081,//充值计划隐藏的至尊宝
        ACTIVITY_SWITCH_PRIORITY = 2082,//活动开启优先状态临时
        CAPITAL_WAR_SHARES = 2083,//首都战份数
        #endregion
        #region Science 40开头
        SCIENCE_BASE_UPG_TIME = 4016, // 科技基础升级时间
        EQUIP_QUALITY_INTEGRAL = 4017,//装备品质对应系数
        EQUIP_CAMPAIGN_TIMES = 4018,//每日装备副本免费次数
        SYCEE_EQUIP_TREASURE_DISCOUNT = 4019,//至尊宝装备寻宝折扣
        BUY_ENERGY_DISCOUNT = 4020,//VIP优惠价格购买活力值
        GENERAL_TREASURE_GOLD_DISCOUNT = 4021,//武将寻宝元宝寻访折扣
        GENERAL_TREASURE_SYNCC_DISCOUNT = 4022,//武将寻宝至尊宝寻访折扣
        HUNT_TREASURE_DISCOUNT = 4023,//寻将折扣
        RESOURCE_INIT_NUM = 4024,//初始化资源数量，之前是一个sql，现在做成ability
        ROBOT_NAME=4025,
        #endregion
    }//end of SGAbility
}//end of namespace
