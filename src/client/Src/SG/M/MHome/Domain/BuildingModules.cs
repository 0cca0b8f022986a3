/*
 * Defines the home entry types and the lookup tables that tie each type to a named entry and to a
 * function-prompt type. Entry names go both ways through two dictionaries that hold the same pairs
 * in reverse, with GetEntryName for type to name and GetType and HasEntryName for name to type.
 * Prompt types go one way only, and types without one fall back to FuncPromptType.NULL. Any new
 * type that should have a named entry must be added to both name maps, or the round trip between
 * name and type breaks.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.M.MHome.Domain
{
    /// <summary>
    /// 功能入口
    /// </summary>
    enum HomeOPType
    {
        /// <summary>
        /// Strings elsewhere are turned into these members with ToEnum, for example the serialized
        /// type of SystemEntryModel and the localized home entry queue list.
        /// </summary>
        CAMPAIGN,                     //地图战斗入口
        PACKAGES,                     //礼包入口
        PLAYER_INFO,                  //玩家信息
        WAREHOUSE_RESERVE,            //仓库资源
        VIP,                          //VIP入口
        SHOP,                         //主城商城
        DRAW_EQUIP,                   //招募
        TREASURE,                     //寻宝
        RANK,                         //排行
        CHAT,                         //聊天
        FRIEND,                       //好友
        MAIL,                         //邮件
        ASSISTER,                     //助手入口
        OPTIONS,                      //游戏设置
        TROOPS,                       //将领
        /// <summary>
        /// BUILD_POS is the starting Type of every new HomeEntryViewData.
        /// </summary>
        BUILD_POS,                    //建筑队列
        BARRACK,                      //军团建筑
        BUILDING_INFO,                //建筑信息
        ACADEME,                      //主城学院
        GRAND_COUNCIL,                //都督府
        HELP,                         //帮助
        GAIN,                         //收益
        ACTIVITY,                     //活动
        ACTIVITY_PERIOD,              //限时活动
        RECHARGE,                     //充值
        FIRST_CHARGE,                 //首充双倍
        WORLD,                        //国战入口
        /// <summary>
        /// Its entry name in both maps is "MainCity", the only name without the "Entry" suffix.
        /// </summary>
        MAIN_CITY,                    //主城
        MISSION,                      //任务
        MISSION_TIPS,                 //任务提示
        /// <summary>
        /// This is the only member that appears in neither name map, so GetEntryName on it throws
        /// KeyNotFoundException and no entry name resolves to it.
        /// </summary>
        OTHER_PLAYER_INFO,            //除自己以外的玩家信息
        SIGN,                         //签到
        ONLINE_AWARD,                 //在线奖励
        POWER_AWARD,                  //战力奖励
        DAILY_LOGIN,                  //每日登录
        COUNT_PAY_GIFT,               //累建设天数礼包
        OSACTIVITY,                   //开服体验活动
        LEGION,                       //军团系统
        OSRANK,                       //体验服活动通用政策,展示玩家战力排行,杀敌数排行等
        PAID_BACK,                    //全服返利
        INVEST_GIFT,                  //投资礼
    }

    /// <summary>
    /// Holds static lookup tables plus extension and static helpers over HomeOPType.
    /// </summary>
    static class HomeOPTypes
    {
        /// <summary>
        /// Holds 40 pairs, one for every enum member except OTHER_PLAYER_INFO.
        /// </summary>
        private static Dictionary<HomeOPType, string> entryNameMap = new Dictionary<HomeOPType, string>
        {
            { HomeOPType.CAMPAIGN,                "CampaignEntry"                },
            { HomeOPType.PACKAGES,                "PackagesEntry"                },
            { HomeOPType.PLAYER_INFO,             "PlayerInfoEntry"              },
            { HomeOPType.WAREHOUSE_RESERVE,       "WarehouseReserveEntry"        },
            { HomeOPType.VIP,                     "VIPEntry"                     },
            { HomeOPType.SHOP,                    "ShopEntry"                    },
            { HomeOPType.DRAW_EQUIP,              "DrawEquipEntry"               },
            { HomeOPType.TREASURE,                "TreasureEntry"                },
            { HomeOPType.RANK,                    "RankEntry"                    },
            { HomeOPType.MISSION,                 "MissionEntry"                 },
            { HomeOPType.CHAT,                    "ChatEntry"                    },
            { HomeOPType.FRIEND,                  "FriendEntry"                  },
            { HomeOPType.MAIL,                    "MailEntry"                    },
            { HomeOPType.OPTIONS,                 "OptionsEntry"                 },
            { HomeOPType.TROOPS,                  "TroopsEntry"                  },
            { HomeOPType.BUILD_POS,               "BuildPosEntry"                },
            { HomeOPType.BARRACK,                 "BarrackEntry"                 },
            { HomeOPType.BUILDING_INFO,           "BuildingInfoEntry"            },
            { HomeOPType.ACADEME,                 "AcademeEntry"                 },
            { HomeOPType.GRAND_COUNCIL,           "GrandCouncilEntry"            },
            { HomeOPType.HELP,                    "HelpEntry"                    },
            { HomeOPType.GAIN,                    "GainEntry"                    },
            { HomeOPType.ACTIVITY,                "ActivityEntry"                },
            { HomeOPType.ACTIVITY_PERIOD,         "ActivityPeriodEntry"          },
            { HomeOPType.RECHARGE,                "RechargeEntry"                },
            { HomeOPType.FIRST_CHARGE,            "FirstChargeEntry"             },
            { HomeOPType.WORLD,                   "WorldEntry"                   },
            { HomeOPType.MAIN_CITY,               "MainCity"                     },
            { HomeOPType.MISSION_TIPS,            "MissionTipsEntry"             },
            { HomeOPType.SIGN,                    "SignEntry"                    },
            { HomeOPType.ONLINE_AWARD,            "OnlineAwardEntry"             },
            { HomeOPType.POWER_AWARD,             "PowerAwardEntry"              },
            { HomeOPType.ASSISTER,                "AssisterEntry"                },
            { HomeOPType.DAILY_LOGIN,             "DailyLoginEntry"              },
            { HomeOPType.COUNT_PAY_GIFT,          "CountPayGiftEntry"            },
            { HomeOPType.OSACTIVITY,              "OSActivityEntry"              },
            { HomeOPType.LEGION,                  "LegionEntry"                  },
            { HomeOPType.OSRANK,                  "OSRankEntry"                  },
            { HomeOPType.PAID_BACK,               "PaidBackEntry"                },
            { HomeOPType.INVEST_GIFT,             "InvestGiftEntry"              },
        };

        /// <summary>
        /// Only these 14 types have a prompt type; GetFuncPromptType turns every other type into
        /// NULL. FIRST_CHARGE is listed with NULL, which gives the same result as leaving it out.
        /// ACTIVITY_PERIOD maps to PERIOD_ACTIVITY, whose name differs from the entry type.
        /// </summary>
        private static Dictionary<HomeOPType, FuncPromptType> entryPromptMap = new Dictionary<HomeOPType, FuncPromptType>
        {
            { HomeOPType.DRAW_EQUIP,              FuncPromptType.DRAW_EQUIP      },
            { HomeOPType.TREASURE,                FuncPromptType.TREASURE        },
            { HomeOPType.ACTIVITY,                FuncPromptType.ACTIVITY        },
            { HomeOPType.FIRST_CHARGE,            FuncPromptType.NULL            },
            { HomeOPType.SIGN,                    FuncPromptType.SIGN            },
            { HomeOPType.ONLINE_AWARD,            FuncPromptType.ONLINE_AWARD    },
            { HomeOPType.POWER_AWARD,             FuncPromptType.POWER_AWARD     },
            { HomeOPType.DAILY_LOGIN,             FuncPromptType.DAILY_LOGIN     },
            { HomeOPType.COUNT_PAY_GIFT,          FuncPromptType.COUNT_PAY_GIFT  },
            { HomeOPType.LEGION,                  FuncPromptType.LEGION          },
            { HomeOPType.OSACTIVITY,              FuncPromptType.OSACTIVITY      },
            { HomeOPType.ACTIVITY_PERIOD,         FuncPromptType.PERIOD_ACTIVITY },
            { HomeOPType.OSRANK,                  FuncPromptType.OSRANK },
            { HomeOPType.INVEST_GIFT,             FuncPromptType.INVEST_GIFT },
        };

        /// <summary>
        /// Uses the plain indexer, so a type missing from entryNameMap throws KeyNotFoundException.
        /// For example, BUILD_POS gives "BuildPosEntry".
        /// </summary>
        public static string GetEntryName(this HomeOPType self)
        {
            return entryNameMap[self];
        }

        /// <summary>
        /// Holds exactly the pairs of entryNameMap reversed, so GetType(GetEntryName(t)) returns t
        /// for each of the 40 mapped types. Keys use the default string comparer, so lookups are
        /// ordinal and case-sensitive: "campaignentry" does not match "CampaignEntry".
        /// </summary>
        private static Dictionary<string, HomeOPType> entryNameMap2 = new Dictionary<string, HomeOPType>
        {
            { "CampaignEntry",                   HomeOPType.CAMPAIGN               },
            { "PackagesEntry",                   HomeOPType.PACKAGES               },
            { "PlayerInfoEntry",                 HomeOPType.PLAYER_INFO            },
            { "WarehouseReserveEntry",           HomeOPType.WAREHOUSE_RESERVE      },
            { "VIPEntry",                        HomeOPType.VIP                    },
            { "ShopEntry",                       HomeOPType.SHOP                   },
            { "DrawEquipEntry",                  HomeOPType.DRAW_EQUIP             },
            { "TreasureEntry",                   HomeOPType.TREASURE               },
            { "RankEntry",                       HomeOPType.RANK                   },
            { "MissionEntry",                    HomeOPType.MISSION                },
            { "ChatEntry",                       HomeOPType.CHAT                   },
            { "FriendEntry",                     HomeOPType.FRIEND                 },
            { "MailEntry",                       HomeOPType.MAIL                   },
            { "OptionsEntry",                    HomeOPType.OPTIONS                },
            { "TroopsEntry",                     HomeOPType.TROOPS                 },
            { "BuildPosEntry",                   HomeOPType.BUILD_POS              },
            { "BarrackEntry",                    HomeOPType.BARRACK                },
            { "BuildingInfoEntry",               HomeOPType.BUILDING_INFO          },
            { "AcademeEntry",                    HomeOPType.ACADEME                },
            { "GrandCouncilEntry",               HomeOPType.GRAND_COUNCIL          },
            { "HelpEntry",                       HomeOPType.HELP                   },
            { "GainEntry",                       HomeOPType.GAIN                   },
            { "ActivityEntry",                   HomeOPType.ACTIVITY               },
            { "RechargeEntry",                   HomeOPType.RECHARGE               },
            { "FirstChargeEntry",                HomeOPType.FIRST_CHARGE           },
            { "WorldEntry",                      HomeOPType.WORLD                  },
            { "MainCity",                        HomeOPType.MAIN_CITY              },
            { "MissionTipsEntry",                HomeOPType.MISSION_TIPS           },
            { "SignEntry",                       HomeOPType.SIGN                   },
            { "OnlineAwardEntry",                HomeOPType.ONLINE_AWARD           },
            { "PowerAwardEntry",                 HomeOPType.POWER_AWARD            },
            { "DailyLoginEntry",                 HomeOPType.DAILY_LOGIN            },
            { "AssisterEntry",                   HomeOPType.ASSISTER               },
            { "OSActivityEntry",                 HomeOPType.OSACTIVITY             },
            { "CountPayGiftEntry",               HomeOPType.COUNT_PAY_GIFT         },
            { "LegionEntry",                     HomeOPType.LEGION                 },
            { "ActivityPeriodEntry",             HomeOPType.ACTIVITY_PERIOD        },
            { "OSRankEntry",                     HomeOPType.OSRANK                 },
            { "PaidBackEntry",                   HomeOPType.PAID_BACK              },
            { "InvestGiftEntry",                 HomeOPType.INVEST_GIFT            },
        };
        /// <summary>
        /// Reports whether a name is one of the 40 keys of entryNameMap2, matched exactly, with
        /// case.
        /// </summary>
        public static bool HasEntryName(string name)
        {
            return entryNameMap2.ContainsKey(name);
        }
        /// <summary>
        /// Reverse lookup through the dictionary's Get helper. For example, "MainCity" gives
        /// MAIN_CITY.
        /// </summary>
        public static HomeOPType GetType(string entryName)
        {
            return entryNameMap2.Get(entryName);
        }

        /// <summary>
        /// Checks the key first, so unlisted types get FuncPromptType.NULL instead of a lookup on a
        /// missing key. For example, TREASURE gives TREASURE and SHOP gives NULL.
        /// </summary>
        public static FuncPromptType GetFuncPromptType(this HomeOPType self)
        {
            return entryPromptMap.ContainsKey(self) ? entryPromptMap.Get(self) : FuncPromptType.NULL;
        }
    }
}
