/// <summary>
/// 行为捕获器名字
/// </summary>
static class SGCatcherNames
{
    //AcademePanel (Assets/AssetsForSGFile/UI/LuaUI/Academe/AcademePanel.prefab)
    public const string ACADEMEPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// The value is the part of the constant's name after the upper-cased panel prefix. The panel
    /// is therefore recorded only in the identifier: code that receives just the string
    /// "InfoButton" cannot tell it came from AcademePanel.
    /// </summary>
    public const string ACADEMEPANEL_InfoButton = "InfoButton";
    /// <summary>
    /// The class has no access modifier, so it is internal, and these consts are visible only
    /// inside their own assembly. Because they are compile-time constants, they can serve as switch
    /// case labels, attribute arguments or default parameter values.
    /// </summary>
    public const string ACADEMEPANEL_UpgradeButton = "UpgradeButton";
    /// <summary>
    /// Within AcademePanel the values are pairwise different, so one switch over this panel's
    /// constants compiles. A second constant equal to "StopButton" in the same switch would be
    /// rejected as a duplicate case label.
    /// </summary>
    public const string ACADEMEPANEL_StopButton = "StopButton";
    /// <summary>
    /// AcademePanel spells its buttons with a "Button" suffix while EscortPanel uses "QuickBtn". C#
    /// string equality is exact, so "QuickButton" == "QuickBtn" is false and the two never match
    /// each other.
    /// </summary>
    public const string ACADEMEPANEL_QuickButton = "QuickButton";

    //AcademeTechInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/Academe/AcademeTechInfoPanel.prefab)
    public const string ACADEMETECHINFOPANEL_AcademeTechInfoPanel = "AcademeTechInfoPanel";
    /// <summary>
    /// "AcademeTechInfoPanel".Contains("InfoPanel") is true, so a substring test for this value
    /// would also hit the panel-named constant just above. Only whole-string equality keeps the two
    /// apart.
    /// </summary>
    public const string ACADEMETECHINFOPANEL_InfoPanel = "InfoPanel";
    /// <summary>
    /// The same "ItemGrid" string appears under many panels. A Dictionary keyed by these values
    /// would throw ArgumentException on the second Add("ItemGrid", ...), so any lookup table needs
    /// the panel as part of the key.
    /// </summary>
    public const string ACADEMETECHINFOPANEL_ItemGrid = "ItemGrid";

    //ActivityPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/ActivityPanel.prefab)
    public const string ACTIVITYPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "FirstChargeBtn".EndsWith("ChargeBtn") is true. A suffix test for the next constant would
    /// therefore also catch this one, and telling the two buttons apart requires an exact
    /// comparison.
    /// </summary>
    public const string ACTIVITYPANEL_FirstChargeBtn = "FirstChargeBtn";
    /// <summary>
    /// "ChargeBtn" is also the value of GIFTITEM_ChargeBtn and FIRSTCHARGEPANEL_ChargeBtn.
    /// Comparing a received name against this constant alone cannot show which of those three
    /// panels raised it.
    /// </summary>
    public const string ACTIVITYPANEL_ChargeBtn = "ChargeBtn";
    public const string ACTIVITYPANEL_BuyGiftBtn = "BuyGiftBtn";
    /// <summary>
    /// ActivityPeriodPanel defines LimitBuyBtn and GoLimitTimeBtn with these same two strings. A
    /// handler matching on value alone treats both panels' buttons as one.
    /// </summary>
    public const string ACTIVITYPANEL_LimitBuyBtn = "LimitBuyBtn";
    public const string ACTIVITYPANEL_GoLimitTimeBtn = "GoLimitTimeBtn";
    public const string ACTIVITYPANEL_GainMealBtn = "GainMealBtn";
    public const string ACTIVITYPANEL_TurnRouletteBtn = "TurnRouletteBtn";
    /// <summary>
    /// "AwardPanel" is also TREASUREPANEL_AwardPanel. This entry names an element rather than a
    /// button, yet it is still a plain string with no type marker distinguishing it from button
    /// names.
    /// </summary>
    public const string ACTIVITYPANEL_AwardPanel = "AwardPanel";
    /// <summary>
    /// "ConfirmAwardBtn" is shared with COMMONGAINGENERALPANEL_ConfirmAwardBtn and
    /// TREASUREPANEL_ConfirmAwardBtn. TreasurePanel also has "NineTimeConfirmAwardBtn", which ends
    /// with this value, so a suffix match would catch that constant too.
    /// </summary>
    public const string ACTIVITYPANEL_ConfirmAwardBtn = "ConfirmAwardBtn";
    /// <summary>
    /// Unlike its neighbours, this value has no "Btn" suffix. A filter that keeps only names ending
    /// in "Btn" would drop it.
    /// </summary>
    public const string ACTIVITYPANEL_OpenCapital = "OpenCapital";

    //ActivityPeriodGiftItem (Assets/AssetsForSGFile/UI/LuaUI/Activity/ActivityPeriodGiftItem.prefab)
    public const string ACTIVITYPERIODGIFTITEM_ItemGrid = "ItemGrid";
    /// <summary>
    /// "GainGiftBtn" recurs in GIFTITEM and FRIENDPANEL. FriendPanel also has "OneBtnGainGift",
    /// which contains "GainGift" but is a different string under exact comparison.
    /// </summary>
    public const string ACTIVITYPERIODGIFTITEM_GainGiftBtn = "GainGiftBtn";

    //ActivityPeriodPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/ActivityPeriodPanel.prefab)
    public const string ACTIVITYPERIODPANEL_ItemGrid = "ItemGrid";
    public const string ACTIVITYPERIODPANEL_LimitBuyBtn = "LimitBuyBtn";
    /// <summary>
    /// This value and the one above copy ActivityPanel's LimitBuyBtn and GoLimitTimeBtn character
    /// for character. Renaming one without the other makes only one panel's constant change.
    /// </summary>
    public const string ACTIVITYPERIODPANEL_GoLimitTimeBtn = "GoLimitTimeBtn";

    //ActivityPeriodRankPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/ActivityPeriodRankPanel.prefab)
    public const string ACTIVITYPERIODRANKPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// Within ActivityPeriodRankPanel the three values differ, and "PeriodRankGainBtn" appears
    /// nowhere else in the class. An equality check against it points to this panel only.
    /// </summary>
    public const string ACTIVITYPERIODRANKPANEL_PeriodRankGainBtn = "PeriodRankGainBtn";
    /// <summary>
    /// "PopRankBtn" contains "RankBtn", as do OSRANKPANEL's "RankRewardBtn" and PEAKEDNESSDATATIP's
    /// buttons? No: only whole-string equality is dependable here, since partial matches on "Rank"
    /// reach many unrelated values.
    /// </summary>
    public const string ACTIVITYPERIODRANKPANEL_PopRankBtn = "PopRankBtn";

    //ActivityPopRankPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/ActivityPopRankPanel.prefab)
    public const string ACTIVITYPOPRANKPANEL_RankItem = "RankItem";
    /// <summary>
    /// "CloseBtn" is the value most repeated across panels in this class. Code that reacts to it
    /// cannot learn from the string which panel is closing.
    /// </summary>
    public const string ACTIVITYPOPRANKPANEL_CloseBtn = "CloseBtn";

    //ActivityRankPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/ActivityRankPanel.prefab)
    public const string ACTIVITYRANKPANEL_RankItem = "RankItem";

    //ActivitySoldierDialRewardPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/ActivitySoldierDialRewardPanel.prefab)
    public const string ACTIVITYSOLDIERDIALREWARDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// This panel pairs CloseBtn with ItemGrid. Both strings are shared widely, so the panel has no
    /// value unique to itself.
    /// </summary>
    public const string ACTIVITYSOLDIERDIALREWARDPANEL_ItemGrid = "ItemGrid";

    //GiftItem (Assets/AssetsForSGFile/UI/LuaUI/Activity/GiftItem.prefab)
    public const string GIFTITEM_ItemGrid = "ItemGrid";
    /// <summary>
    /// Same string as ACTIVITYPERIODGIFTITEM_GainGiftBtn. Both item prefabs expose an identically
    /// named gain button.
    /// </summary>
    public const string GIFTITEM_GainGiftBtn = "GainGiftBtn";
    /// <summary>
    /// "ChargeBtn" here duplicates ACTIVITYPANEL_ChargeBtn. Editing this literal alone makes
    /// GiftItem diverge from the other two ChargeBtn constants.
    /// </summary>
    public const string GIFTITEM_ChargeBtn = "ChargeBtn";

    //LegionLevelRankRewardPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/LegionLevelRankRewardPanel.prefab)
    public const string LEGIONLEVELRANKREWARDPANEL_ItemGrid = "ItemGrid";

    //LegionPowerRankRewardPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/LegionPowerRankRewardPanel.prefab)
    public const string LEGIONPOWERRANKREWARDPANEL_ItemGrid = "ItemGrid";

    //SoldierDialPanel (Assets/AssetsForSGFile/UI/LuaUI/Activity/SoldierDialPanel.prefab)
    public const string SOLDIERDIALPANEL_Icon = "Icon";
    /// <summary>
    /// The SoldierDialPanel group starts with "Icon", a value also used by DAILYLOGINPANEL,
    /// EQUIPSTORAGEPANEL, GENERALCHIPPANEL, GENERALPANEL, GENERALPROMOTEPANEL, PACKAGESPANEL and
    /// TROOPSOLDIERSELECTPANEL.
    /// </summary>
    public const string SOLDIERDIALPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// The four values from here to SoldierDialInfoBtn all contain "SoldierDial".
    /// Contains("SoldierDial") matches exactly those four, and no other value in the class.
    /// </summary>
    public const string SOLDIERDIALPANEL_SoldierDialFreeBtn = "SoldierDialFreeBtn";
    /// <summary>
    /// "SoldierDialOneTimeBtn" and "SoldierDialMultiTimeBtn" differ only in the word before
    /// "TimeBtn". An EndsWith("TimeBtn") test matches both, along with ActivityPanel's
    /// "GoLimitTimeBtn" and TreasurePanel's "BuyTimeBtn" and "NineTimeBtn".
    /// </summary>
    public const string SOLDIERDIALPANEL_SoldierDialOneTimeBtn = "SoldierDialOneTimeBtn";
    public const string SOLDIERDIALPANEL_SoldierDialMultiTimeBtn = "SoldierDialMultiTimeBtn";
    /// <summary>
    /// This entry ends in "InfoBtn" but is not equal to the bare "InfoBtn" used by many panels.
    /// Ordinal equality keeps the two apart.
    /// </summary>
    public const string SOLDIERDIALPANEL_SoldierDialInfoBtn = "SoldierDialInfoBtn";

    //VIPGiftItem (Assets/AssetsForSGFile/UI/LuaUI/Activity/VIPGiftItem.prefab)
    public const string VIPGIFTITEM_ItemGrid = "ItemGrid";
    /// <summary>
    /// "BuyVIPGiftBtn" uses upper-case "VIP". Ordinal comparison against a differently cased
    /// spelling such as "BuyVipGiftBtn" returns false.
    /// </summary>
    public const string VIPGIFTITEM_BuyVIPGiftBtn = "BuyVIPGiftBtn";

    //BarracksPanel (Assets/AssetsForSGFile/UI/LuaUI/Barracks/BarracksPanel.prefab)
    public const string BARRACKSPANEL_ProduceBtn = "ProduceBtn";
    /// <summary>
    /// BarracksPanel, ManufacturePanel and ParadeGroundPanel all define ProduceBtn, CancelBtn and
    /// SpeedUpBtn with identical strings. Value-only handling cannot distinguish the three
    /// production panels.
    /// </summary>
    public const string BARRACKSPANEL_CancelBtn = "CancelBtn";
    /// <summary>
    /// "SpeedUpBtn" is also used by SPEEDUPPANEL and TROOPPANEL. "UpgradeSpeedUpBtn" ends with it,
    /// so EndsWith("SpeedUpBtn") reaches one more value than an equality test.
    /// </summary>
    public const string BARRACKSPANEL_SpeedUpBtn = "SpeedUpBtn";

    //BarracksProducePanel (Assets/AssetsForSGFile/UI/LuaUI/Barracks/BarracksProducePanel.prefab)
    public const string BARRACKSPRODUCEPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// BarracksProducePanel's three strings all occur elsewhere. ManufactureProducePanel shares
    /// CloseBtn and SureBtn with it but has ItemGrid instead of InfoBtn.
    /// </summary>
    public const string BARRACKSPRODUCEPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// "SureBtn" recurs in NormalConfirmBox, EquipDecomposePanel, LegionDismissPanel,
    /// HeadSettingsPanel, TimeAwardPanel, ManufactureProducePanel and TroopSoldierSelectPanel.
    /// </summary>
    public const string BARRACKSPRODUCEPANEL_SureBtn = "SureBtn";

    //BattlePanel (Assets/AssetsForSGFile/UI/LuaUI/Battle/BattlePanel.prefab)
    public const string BATTLEPANEL_SkipButton = "SkipButton";

    //BattleResultPanel (Assets/AssetsForSGFile/UI/LuaUI/Battle/BattleResultPanel.prefab)
    public const string BATTLERESULTPANEL_CommonResultPanel = "CommonResultPanel";
    /// <summary>
    /// BattleResultPanel lists nine names. Its first entry, "CommonResultPanel", is an element name
    /// rather than a "Btn" value, and the rest are buttons.
    /// </summary>
    public const string BATTLERESULTPANEL_ItemGrid = "ItemGrid";
    public const string BATTLERESULTPANEL_PlayerInfoBtn = "PlayerInfoBtn";
    /// <summary>
    /// "AcademeBtn" differs from HomePanel's "AcademeEntry". Both reach the same kind of
    /// destination only by naming, so no equality links them.
    /// </summary>
    public const string BATTLERESULTPANEL_AcademeBtn = "AcademeBtn";
    /// <summary>
    /// The value is "BarrackBtn", singular, while HomePanel uses "BarrackEntry". Matching one
    /// string never matches the other.
    /// </summary>
    public const string BATTLERESULTPANEL_BarrackBtn = "BarrackBtn";
    public const string BATTLERESULTPANEL_TroopBtn = "TroopBtn";
    /// <summary>
    /// "EquipBtn" is also the first entry of TroopPanel and TroopSet. A received "EquipBtn" alone
    /// leaves those three panels indistinguishable.
    /// </summary>
    public const string BATTLERESULTPANEL_EquipBtn = "EquipBtn";
    /// <summary>
    /// "ReplayBtn" appears only here. GroupWarPanel uses "PlayBackBtn" and the report panels use
    /// "PlayBtn"; all three are different strings.
    /// </summary>
    public const string BATTLERESULTPANEL_ReplayBtn = "ReplayBtn";
    /// <summary>
    /// The group ends with the shared "CloseBtn". BattleResultPanel therefore mixes unique values
    /// such as ReplayBtn with widely shared ones.
    /// </summary>
    public const string BATTLERESULTPANEL_CloseBtn = "CloseBtn";

    //BuildingUpgradePanel (Assets/AssetsForSGFile/UI/LuaUI/BuildingUpgrade/BuildingUpgradePanel.prefab)
    public const string BUILDINGUPGRADEPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// BuildingUpgradePanel's strings are pairwise distinct. "MoreBuildBtn" appears nowhere else,
    /// while "InfoBtn" is among the most shared values.
    /// </summary>
    public const string BUILDINGUPGRADEPANEL_MoreBuildBtn = "MoreBuildBtn";
    /// <summary>
    /// EndsWith("UpgradeBtn") on this panel matches "UpgradeBtn" and "GoldUpgradeBtn" but not
    /// "UpgradeSpeedUpBtn". Outside the panel it also reaches EquipChecked's and GeneralPromote's
    /// "UpgradeStarBtn"? No, those end in "StarBtn"; only exact matches are dependable.
    /// </summary>
    public const string BUILDINGUPGRADEPANEL_UpgradeBtn = "UpgradeBtn";
    public const string BUILDINGUPGRADEPANEL_GoldUpgradeBtn = "GoldUpgradeBtn";
    /// <summary>
    /// "DismantleBtn" is unique in the class, unlike the Decompose buttons, which repeat across the
    /// equipment and chip panels.
    /// </summary>
    public const string BUILDINGUPGRADEPANEL_DismantleBtn = "DismantleBtn";
    /// <summary>
    /// This is the only value containing both "Upgrade" and "SpeedUp". A Contains("SpeedUp") test
    /// would return it together with every "SpeedUpBtn" constant.
    /// </summary>
    public const string BUILDINGUPGRADEPANEL_UpgradeSpeedUpBtn = "UpgradeSpeedUpBtn";

    //CampaignPanel (Assets/AssetsForSGFile/UI/LuaUI/Campaign/CampaignPanel.prefab)
    public const string CAMPAIGNPANEL_CampaignChapterPanel = "CampaignChapterPanel";

    //CampaignHangUpPanel (Assets/AssetsForSGFile/UI/LuaUI/Campaign/CampaignHangUpPanel.prefab)
    public const string CAMPAIGNHANGUPPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// Campaign panels use a "Button" suffix, as in "CloseButton", while most panels use
    /// "CloseBtn". Exact comparison treats these as unrelated names.
    /// </summary>
    public const string CAMPAIGNHANGUPPANEL_StopHangUpBtn = "StopHangUpBtn";
    /// <summary>
    /// "CloseButton" is shared by CampaignHangUpPanel, CampaignMapChallengePanel, CampaignMapPanel
    /// and CampaignRewardPanel. It is not shared with any "CloseBtn" constant.
    /// </summary>
    public const string CAMPAIGNHANGUPPANEL_CloseButton = "CloseButton";

    //CampaignMapChallengePanel (Assets/AssetsForSGFile/UI/LuaUI/Campaign/CampaignMapChallengePanel.prefab)
    public const string CAMPAIGNMAPCHALLENGEPANEL_ChallengeButton = "ChallengeButton";
    /// <summary>
    /// "HangUpButton" and CampaignHangUpPanel's "StopHangUpBtn" differ in both prefix and suffix.
    /// Neither string contains the other.
    /// </summary>
    public const string CAMPAIGNMAPCHALLENGEPANEL_HangUpButton = "HangUpButton";
    public const string CAMPAIGNMAPCHALLENGEPANEL_CloseButton = "CloseButton";

    //CampaignMapPanel (Assets/AssetsForSGFile/UI/LuaUI/Campaign/CampaignMapPanel.prefab)
    public const string CAMPAIGNMAPPANEL_CampaignItem = "CampaignItem";
    /// <summary>
    /// CampaignMapPanel's four values are distinct. "GainRewardButton" and "BuyButton" follow the
    /// same "Button" suffix rule as the other Campaign panels.
    /// </summary>
    public const string CAMPAIGNMAPPANEL_CloseButton = "CloseButton";
    public const string CAMPAIGNMAPPANEL_GainRewardButton = "GainRewardButton";
    /// <summary>
    /// "BuyButton" is distinct from the "BuyBtn" used by ColiseumPanel, ShopPanel and others. The
    /// suffix difference is enough for equality to fail.
    /// </summary>
    public const string CAMPAIGNMAPPANEL_BuyButton = "BuyButton";

    //CampaignRewardPanel (Assets/AssetsForSGFile/UI/LuaUI/Campaign/CampaignRewardPanel.prefab)
    public const string CAMPAIGNREWARDPANEL_RewardButton = "RewardButton";
    /// <summary>
    /// CampaignRewardPanel combines two Button-suffixed names with the shared "ItemGrid". Its
    /// button names are shared with the other Campaign panels.
    /// </summary>
    public const string CAMPAIGNREWARDPANEL_CloseButton = "CloseButton";
    /// <summary>
    /// The Campaign panels keep the panel-independent "ItemGrid" spelling. Only the button names
    /// use their own suffix.
    /// </summary>
    public const string CAMPAIGNREWARDPANEL_ItemGrid = "ItemGrid";

    //CapitalWarInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/CapitalWar/CapitalWarInfoPanel.prefab)
    public const string CAPITALWARINFOPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "CellItem" and "CellItem1" differ only by a trailing digit. StartsWith("CellItem") matches
    /// both, so only full equality separates them.
    /// </summary>
    public const string CAPITALWARINFOPANEL_CellItem = "CellItem";
    /// <summary>
    /// CapitalWarReadyPanel repeats CellItem, CellItem1 and NextBtn with the same strings. A
    /// value-keyed handler sees the info and ready panels' cells as the same names.
    /// </summary>
    public const string CAPITALWARINFOPANEL_CellItem1 = "CellItem1";
    /// <summary>
    /// "NextBtn" is one of the more reused values. It appears in CapitalWar, DrawEquip,
    /// LegionCreate, LegionPanel, RankPanel and several World city panels.
    /// </summary>
    public const string CAPITALWARINFOPANEL_NextBtn = "NextBtn";

    //CapitalWarPanel (Assets/AssetsForSGFile/UI/LuaUI/CapitalWar/CapitalWarPanel.prefab)
    public const string CAPITALWARPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// "CityItem" appears only in CapitalWarPanel. "City" under ReportPanel is a different, shorter
    /// string, and Contains("City") matches both.
    /// </summary>
    public const string CAPITALWARPANEL_CityItem = "CityItem";
    /// <summary>
    /// "OperationBtn" here shares its value with the goods-item, shop, speed-up, storage, packages,
    /// legion shop and welfare panels.
    /// </summary>
    public const string CAPITALWARPANEL_OperationBtn = "OperationBtn";

    //CapitalWarReadyPanel (Assets/AssetsForSGFile/UI/LuaUI/CapitalWar/CapitalWarReadyPanel.prefab)
    public const string CAPITALWARREADYPANEL_CellItem = "CellItem";
    /// <summary>
    /// Same string as CAPITALWARINFOPANEL_CellItem1. Changing one literal without the other breaks
    /// their equality.
    /// </summary>
    public const string CAPITALWARREADYPANEL_CellItem1 = "CellItem1";
    public const string CAPITALWARREADYPANEL_NextBtn = "NextBtn";
    /// <summary>
    /// "CoinBtn" and "GoldBtn" are also GeneralBoxPanel values. Both panels expose a matching pair
    /// of currency buttons by name.
    /// </summary>
    public const string CAPITALWARREADYPANEL_CoinBtn = "CoinBtn";
    /// <summary>
    /// "GoldBtn" is not "GoldUpgradeBtn" or "GoldRepairBtn". Exact equality rejects those longer
    /// strings even though they contain it.
    /// </summary>
    public const string CAPITALWARREADYPANEL_GoldBtn = "GoldBtn";

    //ChatItemPanel (Assets/AssetsForSGFile/UI/LuaUI/Chat/ChatItemPanel.prefab)
    public const string CHATITEMPANEL_Head = "Head";

    //ChatPanel (Assets/AssetsForSGFile/UI/LuaUI/Chat/ChatPanel.prefab)
    public const string CHATPANEL_SelectFaceBtn = "SelectFaceBtn";
    /// <summary>
    /// "SendBtn" is shared with MailWritePanel. "SendChatBtn" and "SendGiftBtn" are different
    /// strings that merely contain "Send".
    /// </summary>
    public const string CHATPANEL_SendBtn = "SendBtn";
    /// <summary>
    /// "ShieldBtn" matches COMMONPLAYERINFOPANEL_ShieldBtn exactly. ChatShieldPanel itself uses
    /// ItemGrid and DeleteBtn rather than this value.
    /// </summary>
    public const string CHATPANEL_ShieldBtn = "ShieldBtn";
    /// <summary>
    /// "ChatFace" has no suffix. Any test for "Btn" endings skips it, as it does "SelectFaceBtn"
    /// only in the sense that the latter does end in "Btn".
    /// </summary>
    public const string CHATPANEL_ChatFace = "ChatFace";

    //ChatShieldPanel (Assets/AssetsForSGFile/UI/LuaUI/Chat/ChatShieldPanel.prefab)
    public const string CHATSHIELDPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "DeleteBtn" appears across chat, Coliseum, report and mail panels. Handling it by value
    /// alone merges every delete action in those panels.
    /// </summary>
    public const string CHATSHIELDPANEL_DeleteBtn = "DeleteBtn";

    //ColiseumPanel (Assets/AssetsForSGFile/UI/LuaUI/Coliseum/ColiseumPanel.prefab)
    public const string COLISEUMPANEL_BuyBtn = "BuyBtn";
    /// <summary>
    /// ColiseumPanel's seven values are pairwise distinct. "RefreshBtn" and "RecordBtn" share the
    /// first two letters but nothing more.
    /// </summary>
    public const string COLISEUMPANEL_InfoBtn = "InfoBtn";
    public const string COLISEUMPANEL_ChallengeBtn = "ChallengeBtn";
    public const string COLISEUMPANEL_RefreshBtn = "RefreshBtn";
    /// <summary>
    /// "RecordBtn" occurs only in ColiseumPanel. ColiseumRecordPanel, despite its name, defines
    /// InfoBtn and DeleteBtn instead.
    /// </summary>
    public const string COLISEUMPANEL_RecordBtn = "RecordBtn";
    /// <summary>
    /// "PointBtn" is unique to ColiseumPanel. It shares no prefix with "PointGrid"-style values
    /// such as "FormPointGrid".
    /// </summary>
    public const string COLISEUMPANEL_PointBtn = "PointBtn";
    /// <summary>
    /// "GainBtn" is shared by ColiseumRewardPanel, DailyLoginPanel, ChipCheckedPanel, GeneralChip?
    /// No: GeneralPanel, GeneralPromotePanel, LegionIntroductionPanel, LegionWelfarePanel,
    /// MailAwardPanel, TimeAwardPanel and FirstChargePanel also use it.
    /// </summary>
    public const string COLISEUMPANEL_GainBtn = "GainBtn";

    //ColiseumRecordPanel (Assets/AssetsForSGFile/UI/LuaUI/Coliseum/ColiseumRecordPanel.prefab)
    public const string COLISEUMRECORDPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// ColiseumRecordPanel's two values both recur elsewhere. No string in it is specific to this
    /// panel.
    /// </summary>
    public const string COLISEUMRECORDPANEL_DeleteBtn = "DeleteBtn";

    //ColiseumReportPanel (Assets/AssetsForSGFile/UI/LuaUI/Coliseum/ColiseumReportPanel.prefab)
    public const string COLISEUMREPORTPANEL_DeleteBtn = "DeleteBtn";
    /// <summary>
    /// The three report panels (Coliseum, Detect and RobBattle) share DeleteBtn, SendChatBtn,
    /// PlayBtn, ReportSendToChatPanel, LegionChannelBtn and WorldChannelBtn as identical strings.
    /// </summary>
    public const string COLISEUMREPORTPANEL_SendChatBtn = "SendChatBtn";
    public const string COLISEUMREPORTPANEL_PlayBtn = "PlayBtn";
    /// <summary>
    /// "ReportSendToChatPanel" names an element, not a button. Its three copies across the report
    /// panels must stay spelled alike for equality between them to hold.
    /// </summary>
    public const string COLISEUMREPORTPANEL_ReportSendToChatPanel = "ReportSendToChatPanel";
    public const string COLISEUMREPORTPANEL_LegionChannelBtn = "LegionChannelBtn";
    /// <summary>
    /// "LegionChannelBtn" and "WorldChannelBtn" both end with "ChannelBtn". A suffix test matches
    /// both of them in all three report panels.
    /// </summary>
    public const string COLISEUMREPORTPANEL_WorldChannelBtn = "WorldChannelBtn";

    //ColiseumRewardPanel (Assets/AssetsForSGFile/UI/LuaUI/Coliseum/ColiseumRewardPanel.prefab)
    public const string COLISEUMREWARDPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// ColiseumRewardPanel pairs two shared values. ItemGrid and GainBtn each appear under many
    /// other panels.
    /// </summary>
    public const string COLISEUMREWARDPANEL_GainBtn = "GainBtn";

    //AwardListPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/AwardListPanel.prefab)
    public const string AWARDLISTPANEL_ItemGrid = "ItemGrid";

    //BlackCurtainPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/BlackCurtainPanel.prefab)
    public const string BLACKCURTAINPANEL_BlackCurtainPanel = "BlackCurtainPanel";

    //CommonGainGeneralPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/CommonGainGeneralPanel.prefab)
    public const string COMMONGAINGENERALPANEL_ShowAwardPanel = "ShowAwardPanel";
    /// <summary>
    /// "ItemGrid" again. CommonGainGeneralPanel's distinct names are "ShowAwardPanel" and
    /// "ConfirmAwardBtn", and only the first is unique to it.
    /// </summary>
    public const string COMMONGAINGENERALPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// Shared with ActivityPanel and TreasurePanel. Reacting to "ConfirmAwardBtn" alone covers all
    /// three.
    /// </summary>
    public const string COMMONGAINGENERALPANEL_ConfirmAwardBtn = "ConfirmAwardBtn";

    //CommonOperationPromptPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/CommonOperationPromptPanel.prefab)
    public const string COMMONOPERATIONPROMPTPANEL_RechargeBtn = "RechargeBtn";

    //CommonPlayerInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/CommonPlayerInfoPanel.prefab)
    public const string COMMONPLAYERINFOPANEL_FriendBtn = "FriendBtn";
    /// <summary>
    /// "WriteBtn" also appears under MailPanel and MailReadPanel. "WriteMailBtn" in the report
    /// panels is a separate string.
    /// </summary>
    public const string COMMONPLAYERINFOPANEL_WriteBtn = "WriteBtn";
    public const string COMMONPLAYERINFOPANEL_ChatBtn = "ChatBtn";
    /// <summary>
    /// The value repeats the identifier's spelling exactly, "LeginLocationBtn". A comparison
    /// against any other spelling fails.
    /// </summary>
    public const string COMMONPLAYERINFOPANEL_LeginLocationBtn = "LeginLocationBtn";
    public const string COMMONPLAYERINFOPANEL_EnterCityBtn = "EnterCityBtn";
    /// <summary>
    /// "MarkBtn" is shared with HomePanel, MarkInfoPanel and MineInfoPanel. It is also the ending
    /// of FriendPanel's five "...MarkBtn" values.
    /// </summary>
    public const string COMMONPLAYERINFOPANEL_MarkBtn = "MarkBtn";
    /// <summary>
    /// CheckBtn and AttackBtn are also MineInfoPanel's values. "CheckPlayerBtn" and
    /// "AttackPlayerBtn" under CapitalAttackListPanel are longer, distinct strings.
    /// </summary>
    public const string COMMONPLAYERINFOPANEL_CheckBtn = "CheckBtn";
    public const string COMMONPLAYERINFOPANEL_AttackBtn = "AttackBtn";
    /// <summary>
    /// "StationBtn" is reused by HomePanel, CapitalPanel, CapitalStationListPanel and
    /// CityStationPanel. "MemberStationBtn" ends with it, so EndsWith reaches one more value than
    /// equality does.
    /// </summary>
    public const string COMMONPLAYERINFOPANEL_StationBtn = "StationBtn";
    /// <summary>
    /// "DeleteFriendBtn" is unique to this panel. StartsWith("Delete") would also catch "DeleteBtn"
    /// and FriendPanel's "DeleteMarkBtn".
    /// </summary>
    public const string COMMONPLAYERINFOPANEL_DeleteFriendBtn = "DeleteFriendBtn";
    public const string COMMONPLAYERINFOPANEL_ShieldBtn = "ShieldBtn";
    /// <summary>
    /// CommonPlayerInfoPanel has twelve distinct values, and this panel shares "CloseBtn" with most
    /// others.
    /// </summary>
    public const string COMMONPLAYERINFOPANEL_CloseBtn = "CloseBtn";

    //CommonSelectPlayerPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/CommonSelectPlayerPanel.prefab)
    public const string COMMONSELECTPLAYERPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "SelectItem", "SelectBtn" and "SelectAll" all begin with "Select". StartsWith("Select")
    /// matches the three together with ChatPanel's "SelectFaceBtn" and others such as
    /// "SelectCarBtn" and "SelectHelpBtn".
    /// </summary>
    public const string COMMONSELECTPLAYERPANEL_SelectItem = "SelectItem";
    public const string COMMONSELECTPLAYERPANEL_SelectBtn = "SelectBtn";
    /// <summary>
    /// "SelectAll" is the only value here without a "Btn" or "Item" ending. It cannot be picked out
    /// by either suffix.
    /// </summary>
    public const string COMMONSELECTPLAYERPANEL_SelectAll = "SelectAll";
    public const string COMMONSELECTPLAYERPANEL_CloseBtn = "CloseBtn";

    //CurtainPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/CurtainPanel.prefab)
    public const string CURTAINPANEL_TitleButton = "TitleButton";

    //ActionResultPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardResult/ActionResultPanel.prefab)
    public const string ACTIONRESULTPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "GoodsUsedBtn" is unique in the class. "GoodsUsedPanel" names a prefab, not a value.
    /// </summary>
    public const string ACTIONRESULTPANEL_GoodsUsedBtn = "GoodsUsedBtn";
    /// <summary>
    /// "OpenBuildingBtn" is unique. HomePanel's building entries use "Entry" or "Know"/"GOTO"
    /// forms, none equal to it.
    /// </summary>
    public const string ACTIONRESULTPANEL_OpenBuildingBtn = "OpenBuildingBtn";

    //ActionResultPopPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardResult/ActionResultPopPanel.prefab)
    public const string ACTIONRESULTPOPPANEL_ItemGrid = "ItemGrid";

    //ActionResultPopPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardResult/TIPS.prefab)
    public const string ACTIONRESULTPOPPANEL_TIPS_ItemGrid = "ItemGrid";

    //GameNoticePanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardResult/GameNoticePanel.prefab)
    public const string GAMENOTICEPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// GameNoticePanel has one closing and one confirming value. "ConfirmBtn" also appears in
    /// OtherPlayerFormPanel, OSActivityDetailPanel, EscortSetHelpPanel, PlayerRenamePanel and
    /// CapitalStationListPanel.
    /// </summary>
    public const string GAMENOTICEPANEL_ConfirmBtn = "ConfirmBtn";

    //MoreGoodsUsedPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardResult/MoreGoodsUsedPanel.prefab)
    public const string MOREGOODSUSEDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// MoreGoodsUsedPanel repeats CloseBtn and ItemGrid, then the OperationBtn/Operation1Btn pair.
    /// </summary>
    public const string MOREGOODSUSEDPANEL_ItemGrid = "ItemGrid";
    public const string MOREGOODSUSEDPANEL_OperationBtn = "OperationBtn";
    /// <summary>
    /// "Operation1Btn" is not "OperationBtn" followed by a digit but has the digit in the middle.
    /// StartsWith("OperationBtn") therefore does not match it, while StartsWith("Operation")
    /// matches both.
    /// </summary>
    public const string MOREGOODSUSEDPANEL_Operation1Btn = "Operation1Btn";

    //AwardGrid (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/AwardGrid.prefab)
    public const string AWARDGRID_ItemGrid = "ItemGrid";

    //CommonGoodsItem (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/CommonGoodsItem.prefab)
    public const string COMMONGOODSITEM_ItemGrid = "ItemGrid";
    /// <summary>
    /// CommonGoodsItem shares both of its values with CommonShopGoodsItem, which also adds
    /// Operation1Btn.
    /// </summary>
    public const string COMMONGOODSITEM_OperationBtn = "OperationBtn";

    //CommonShopGoodsItem (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/CommonShopGoodsItem.prefab)
    public const string COMMONSHOPGOODSITEM_ItemGrid = "ItemGrid";
    /// <summary>
    /// Same two strings as CommonGoodsItem's. Only the third entry below distinguishes the shop
    /// item by value.
    /// </summary>
    public const string COMMONSHOPGOODSITEM_OperationBtn = "OperationBtn";
    /// <summary>
    /// The OperationBtn/Operation1Btn pair appears with the same spelling in MoreGoodsUsedPanel,
    /// CommonShopGoodsItem and SpeedUpPanel.
    /// </summary>
    public const string COMMONSHOPGOODSITEM_Operation1Btn = "Operation1Btn";

    //ItemGrid (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/ItemGrid.prefab)
    public const string ITEMGRID_ItemGrid = "ItemGrid";

    //LinkText (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/LinkText.prefab)
    public const string LINKTEXT_LinkText = "LinkText";

    //NormalConfirmBox (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/NormalConfirmBox.prefab)
    public const string NORMALCONFIRMBOX_CancelBtn = "CancelBtn";
    /// <summary>
    /// NormalConfirmBox's "CancelBtn" and "SureBtn" both recur. "NotPromptPanel" is unique and
    /// names an element rather than a button.
    /// </summary>
    public const string NORMALCONFIRMBOX_SureBtn = "SureBtn";
    /// <summary>
    /// "NotPromptPanel" ends in "Panel" like several element names here. A test for "Panel" endings
    /// would mix it with "InfoPanel", "AwardPanel" and others.
    /// </summary>
    public const string NORMALCONFIRMBOX_NotPromptPanel = "NotPromptPanel";

    //OtherPlayerFormPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/OtherPlayerFormPanel.prefab)
    public const string OTHERPLAYERFORMPANEL_ConfirmBtn = "ConfirmBtn";

    //PopViewPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/PopViewPanel.prefab)
    public const string POPVIEWPANEL_CloseBtn = "CloseBtn";

    //SpeedUpPanel (Assets/AssetsForSGFile/UI/LuaUI/Common/StandardView/SpeedUpPanel.prefab)
    public const string SPEEDUPPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// SpeedUpPanel's five values all recur elsewhere. This panel has no value of its own to key
    /// on.
    /// </summary>
    public const string SPEEDUPPANEL_SpeedUpBtn = "SpeedUpBtn";
    /// <summary>
    /// The item grid sits between the speed-up and operation buttons. Placement in the list carries
    /// no meaning for the values themselves.
    /// </summary>
    public const string SPEEDUPPANEL_ItemGrid = "ItemGrid";
    public const string SPEEDUPPANEL_OperationBtn = "OperationBtn";
    /// <summary>
    /// Ends the third copy of the Operation/Operation1 pair. Keep the digit position identical if
    /// the pair is renamed.
    /// </summary>
    public const string SPEEDUPPANEL_Operation1Btn = "Operation1Btn";

    //DetectReportPanel (Assets/AssetsForSGFile/UI/LuaUI/DetectAndDefend/DetectReportPanel.prefab)
    public const string DETECTREPORTPANEL_DeleteBtn = "DeleteBtn";
    /// <summary>
    /// DetectReportPanel adds WriteMailBtn and AttackBtn to the six values shared by the report
    /// panels.
    /// </summary>
    public const string DETECTREPORTPANEL_SendChatBtn = "SendChatBtn";
    /// <summary>
    /// "WriteMailBtn" is shared with RobBattleReportPanel only. It differs from the plain
    /// "WriteBtn".
    /// </summary>
    public const string DETECTREPORTPANEL_WriteMailBtn = "WriteMailBtn";
    /// <summary>
    /// "AttackBtn" also appears in CommonPlayerInfoPanel, CapitalAttackListPanel, CapitalPanel and
    /// MineInfoPanel.
    /// </summary>
    public const string DETECTREPORTPANEL_AttackBtn = "AttackBtn";
    public const string DETECTREPORTPANEL_PlayBtn = "PlayBtn";
    /// <summary>
    /// DetectReportPanel lists the same chat-forwarding trio as the Coliseum and RobBattle reports,
    /// in the same order.
    /// </summary>
    public const string DETECTREPORTPANEL_ReportSendToChatPanel = "ReportSendToChatPanel";
    public const string DETECTREPORTPANEL_LegionChannelBtn = "LegionChannelBtn";
    public const string DETECTREPORTPANEL_WorldChannelBtn = "WorldChannelBtn";

    //ReportPanel (Assets/AssetsForSGFile/UI/LuaUI/DetectAndDefend/ReportPanel.prefab)
    public const string REPORTPANEL_LegionHelpBtn = "LegionHelpBtn";
    /// <summary>
    /// ReportPanel mixes an image ("MineImg"), an element ("City") and a grid. Only "LegionHelpBtn"
    /// follows the "Btn" pattern.
    /// </summary>
    public const string REPORTPANEL_MineImg = "MineImg";
    /// <summary>
    /// "City" is a substring of "CityItem", "CityStationPanel"-style names and others. Ordinal
    /// equality is needed to match this exact four-letter value.
    /// </summary>
    public const string REPORTPANEL_City = "City";
    public const string REPORTPANEL_ItemGrid = "ItemGrid";

    //RobBattleReportPanel (Assets/AssetsForSGFile/UI/LuaUI/DetectAndDefend/RobBattleReportPanel.prefab)
    public const string ROBBATTLEREPORTPANEL_DeleteBtn = "DeleteBtn";
    /// <summary>
    /// RobBattleReportPanel holds the same eight strings as DetectReportPanel, but in a different
    /// order. Order here has no effect on the values.
    /// </summary>
    public const string ROBBATTLEREPORTPANEL_SendChatBtn = "SendChatBtn";
    public const string ROBBATTLEREPORTPANEL_PlayBtn = "PlayBtn";
    public const string ROBBATTLEREPORTPANEL_WriteMailBtn = "WriteMailBtn";
    /// <summary>
    /// "AttackBtn" repeats once more. Within RobBattleReportPanel it stays distinct from
    /// "WriteMailBtn" and the chat buttons.
    /// </summary>
    public const string ROBBATTLEREPORTPANEL_AttackBtn = "AttackBtn";
    public const string ROBBATTLEREPORTPANEL_ReportSendToChatPanel = "ReportSendToChatPanel";
    public const string ROBBATTLEREPORTPANEL_LegionChannelBtn = "LegionChannelBtn";
    /// <summary>
    /// Same string as the other two "WorldChannelBtn" constants.
    /// </summary>
    public const string ROBBATTLEREPORTPANEL_WorldChannelBtn = "WorldChannelBtn";

    //CommonTipsPanel (Assets/AssetsForSGFile/UI/LuaUI/DetectAndDefend/New Text.prefab)
    public const string COMMONTIPSPANEL_ItemGrid = "ItemGrid";

    //Button (Assets/AssetsForSGFile/UI/LuaUI/Entry/Button.prefab)
    public const string BUTTON_Button = "Button";

    //CreateRolePanel (Assets/AssetsForSGFile/UI/LuaUI/Entry/CreateRolePanel.prefab)
    public const string CREATEROLEPANEL_Male = "Male";
    /// <summary>
    /// "Female".Contains("Male") is false under ordinal comparison, because 'm' and 'M' differ.
    /// With StringComparison.OrdinalIgnoreCase the same call returns true, so a case-insensitive
    /// match would confuse the two.
    /// </summary>
    public const string CREATEROLEPANEL_Female = "Female";
    /// <summary>
    /// "RandomNameBtn" is unique. PlayerRenamePanel does not reuse it and offers only confirm and
    /// close values.
    /// </summary>
    public const string CREATEROLEPANEL_RandomNameBtn = "RandomNameBtn";
    /// <summary>
    /// "EnterBtn" differs from GameEntryPanel's "EnterButton" and DevGameEntryPanel's
    /// "EnterGameButton". Each is its own string.
    /// </summary>
    public const string CREATEROLEPANEL_EnterBtn = "EnterBtn";
    /// <summary>
    /// CreateRolePanel ends with the common "CloseBtn".
    /// </summary>
    public const string CREATEROLEPANEL_CloseBtn = "CloseBtn";

    //PlayerRenamePanel (Assets/AssetsForSGFile/UI/LuaUI/Entry/PlayerRenamePanel.prefab)
    public const string PLAYERRENAMEPANEL_ConfirmBtn = "ConfirmBtn";
    /// <summary>
    /// PlayerRenamePanel holds just the shared confirm and close names.
    /// </summary>
    public const string PLAYERRENAMEPANEL_CloseBtn = "CloseBtn";

    //DailyLoginPanel (Assets/AssetsForSGFile/UI/LuaUI/Record/DailyLoginPanel.prefab)
    public const string DAILYLOGINPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "Icon" is a short value that many longer ones contain ("HeadIcon", "BattleIcon",
    /// "NationIcon", "TimeIcon" and others). Use exact equality to match only this one.
    /// </summary>
    public const string DAILYLOGINPANEL_Icon = "Icon";
    public const string DAILYLOGINPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// DailyLoginPanel's four values are all shared with other panels.
    /// </summary>
    public const string DAILYLOGINPANEL_GainBtn = "GainBtn";

    //DrawEquipPanel (Assets/AssetsForSGFile/UI/LuaUI/RecordDraw/DrawEquipPanel.prefab)
    public const string DRAWEQUIPPANEL_PreBtn = "PreBtn";
    /// <summary>
    /// "PreBtn" and "NextBtn" form a pair here. "NextBtn" appears in many panels, while "PreBtn"
    /// appears only in DrawEquipPanel.
    /// </summary>
    public const string DRAWEQUIPPANEL_NextBtn = "NextBtn";
    /// <summary>
    /// "DrawEquipItemPanel" and "DrawEquipRewardPanel" both start with "DrawEquip".
    /// StartsWith("DrawEquip") matches exactly these two values.
    /// </summary>
    public const string DRAWEQUIPPANEL_DrawEquipItemPanel = "DrawEquipItemPanel";
    public const string DRAWEQUIPPANEL_ItemGrid = "ItemGrid";
    public const string DRAWEQUIPPANEL_ShowEquipBtn = "ShowEquipBtn";
    /// <summary>
    /// "DrawNineBtn" and "DrawOneBtn" differ in the middle word only. TreasurePanel's "NineTimeBtn"
    /// and GeneralChipPanel's "OneBtn" are separate strings.
    /// </summary>
    public const string DRAWEQUIPPANEL_DrawNineBtn = "DrawNineBtn";
    public const string DRAWEQUIPPANEL_DrawOneBtn = "DrawOneBtn";
    /// <summary>
    /// "FreeBtn" is also TREASUREPANEL_FreeBtn. SoldierDialPanel's "SoldierDialFreeBtn" ends with
    /// it, so EndsWith("FreeBtn") matches three constants.
    /// </summary>
    public const string DRAWEQUIPPANEL_FreeBtn = "FreeBtn";
    public const string DRAWEQUIPPANEL_DrawEquipRewardPanel = "DrawEquipRewardPanel";
    /// <summary>
    /// "QuitBtn" appears only here. Other panels use "ExitBtn" or "CloseBtn".
    /// </summary>
    public const string DRAWEQUIPPANEL_QuitBtn = "QuitBtn";

    //ChipCheckedPanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/ChipCheckedPanel.prefab)
    public const string CHIPCHECKEDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// ChipCheckedPanel and EquipCheckedPanel both start with CloseBtn, ItemGrid and DecomposeBtn.
    /// </summary>
    public const string CHIPCHECKEDPANEL_ItemGrid = "ItemGrid";
    public const string CHIPCHECKEDPANEL_DecomposeBtn = "DecomposeBtn";
    /// <summary>
    /// "ComposeBtn" is also a GeneralPanel and GeneralPromotePanel value.
    /// "DecomposeBtn".EndsWith("composeBtn") is true, but EndsWith("ComposeBtn") is false under
    /// ordinal comparison because of the capital 'C'.
    /// </summary>
    public const string CHIPCHECKEDPANEL_ComposeBtn = "ComposeBtn";
    public const string CHIPCHECKEDPANEL_GainBtn = "GainBtn";

    //EquipCheckedPanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/EquipCheckedPanel.prefab)
    public const string EQUIPCHECKEDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// EquipCheckedPanel has seven distinct values, four of them ("StrengthBtn", "UpgradeStarBtn",
    /// "PutBtn", "TakeBtn") beyond the shared opening three.
    /// </summary>
    public const string EQUIPCHECKEDPANEL_ItemGrid = "ItemGrid";
    public const string EQUIPCHECKEDPANEL_DecomposeBtn = "DecomposeBtn";
    /// <summary>
    /// "StrengthBtn" is not "StrenBtn" from EquipImprovePanel. The two are different strings that
    /// happen to share a prefix.
    /// </summary>
    public const string EQUIPCHECKEDPANEL_StrengthBtn = "StrengthBtn";
    /// <summary>
    /// "UpgradeStarBtn" appears in EquipChecked, EquipImprove and GeneralPromote panels.
    /// </summary>
    public const string EQUIPCHECKEDPANEL_UpgradeStarBtn = "UpgradeStarBtn";
    public const string EQUIPCHECKEDPANEL_PutBtn = "PutBtn";
    /// <summary>
    /// "PutBtn" and "TakeBtn" are unique to EquipCheckedPanel.
    /// </summary>
    public const string EQUIPCHECKEDPANEL_TakeBtn = "TakeBtn";

    //EquipDecomposeInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/EquipDecomposeInfoPanel.prefab)
    public const string EQUIPDECOMPOSEINFOPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// EquipDecomposeInfoPanel holds the same four kinds of names as the other decompose screens.
    /// </summary>
    public const string EQUIPDECOMPOSEINFOPANEL_ItemGrid = "ItemGrid";
    public const string EQUIPDECOMPOSEINFOPANEL_CancelBtn = "CancelBtn";
    /// <summary>
    /// Same "DecomposeBtn" string as ChipChecked, EquipChecked and EquipStorage.
    /// </summary>
    public const string EQUIPDECOMPOSEINFOPANEL_DecomposeBtn = "DecomposeBtn";

    //EquipDecomposePanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/EquipDecomposePanel.prefab)
    public const string EQUIPDECOMPOSEPANEL_CloseBtn = "CloseBtn";
    public const string EQUIPDECOMPOSEPANEL_CancelBtn = "CancelBtn";
    /// <summary>
    /// EquipDecomposePanel keeps only the close, cancel and sure trio, all shared.
    /// </summary>
    public const string EQUIPDECOMPOSEPANEL_SureBtn = "SureBtn";

    //EquipGainInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/EquipGainInfoPanel.prefab)
    public const string EQUIPGAININFOPANEL_GoBtn = "GoBtn";
    /// <summary>
    /// "GoBtn" appears only here. "GoToBtn" and "GoToMarkBtn" start with "Go" but are longer
    /// strings.
    /// </summary>
    public const string EQUIPGAININFOPANEL_CloseBtn = "CloseBtn";

    //EquipImprovePanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/EquipImprovePanel.prefab)
    public const string EQUIPIMPROVEPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "ReduceBtn" and "AddBtn" are also LegionTechInfoPanel's and WarehouseReservePanel's or
    /// LegionTechPanel's values respectively.
    /// </summary>
    public const string EQUIPIMPROVEPANEL_ReduceBtn = "ReduceBtn";
    public const string EQUIPIMPROVEPANEL_AddBtn = "AddBtn";
    /// <summary>
    /// "StrenBtn" is unique to EquipImprovePanel.
    /// </summary>
    public const string EQUIPIMPROVEPANEL_StrenBtn = "StrenBtn";
    /// <summary>
    /// "CheckItem" ends in "Item", not "Btn". It is distinct from the many "CheckBtn" constants.
    /// </summary>
    public const string EQUIPIMPROVEPANEL_CheckItem = "CheckItem";
    public const string EQUIPIMPROVEPANEL_UpgradeStarBtn = "UpgradeStarBtn";
    /// <summary>
    /// "BuyBtn" is also used by ColiseumPanel, OSRankPanel, PlayerInfoPanel, ShopGoodsBuyPanel,
    /// ShopPanel and VIPPanel.
    /// </summary>
    public const string EQUIPIMPROVEPANEL_BuyBtn = "BuyBtn";

    //EquipPanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/EquipPanel.prefab)
    public const string EQUIPPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// EquipPanel's six values are distinct. LeftBtn and RightBtn reappear in VIPPanel.
    /// </summary>
    public const string EQUIPPANEL_ItemGrid = "ItemGrid";
    public const string EQUIPPANEL_LeftBtn = "LeftBtn";
    public const string EQUIPPANEL_RightBtn = "RightBtn";
    /// <summary>
    /// "ExplorerBtn" is unique in the class.
    /// </summary>
    public const string EQUIPPANEL_ExplorerBtn = "ExplorerBtn";
    /// <summary>
    /// "StoreBtn" is unique. The storage panel below uses ItemGrid, DecomposeBtn, Icon and
    /// OperationBtn instead.
    /// </summary>
    public const string EQUIPPANEL_StoreBtn = "StoreBtn";

    //EquipStoragePanel (Assets/AssetsForSGFile/UI/LuaUI/_Bak/EquipStoragePanel.prefab)
    public const string EQUIPSTORAGEPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// EquipStoragePanel holds no unique value. All four strings occur in other panels.
    /// </summary>
    public const string EQUIPSTORAGEPANEL_DecomposeBtn = "DecomposeBtn";
    public const string EQUIPSTORAGEPANEL_Icon = "Icon";
    public const string EQUIPSTORAGEPANEL_OperationBtn = "OperationBtn";

    //EscortGainRecordPanel (Assets/AssetsForSGFile/UI/LuaUI/Escort/EscortGainRecordPanel.prefab)
    public const string ESCORTGAINRECORDPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "BuyGainBtn" is unique to EscortGainRecordPanel.
    /// </summary>
    public const string ESCORTGAINRECORDPANEL_BuyGainBtn = "BuyGainBtn";

    //EscortPanel (Assets/AssetsForSGFile/UI/LuaUI/Escort/EscortPanel.prefab)
    public const string ESCORTPANEL_EscortCarPanel = "EscortCarPanel";
    /// <summary>
    /// EscortPanel mixes element names ("EscortCarPanel", "EscortGainPanel", "MyselfCar") with
    /// buttons. "QuickBtn" is not AcademePanel's "QuickButton".
    /// </summary>
    public const string ESCORTPANEL_QuickBtn = "QuickBtn";
    public const string ESCORTPANEL_EscortGainPanel = "EscortGainPanel";
    /// <summary>
    /// "SetHelpBtn", "SelectHelpBtn" and "EscortForHelpBtn" all end in "HelpBtn".
    /// EndsWith("HelpBtn") also reaches ReportPanel's "LegionHelpBtn".
    /// </summary>
    public const string ESCORTPANEL_SetHelpBtn = "SetHelpBtn";
    public const string ESCORTPANEL_SelectCarBtn = "SelectCarBtn";
    /// <summary>
    /// "RefreshBtn" recurs in EscortSelectCarPanel, EscortSelectHelpPanel, ColiseumPanel and
    /// MissionPanel.
    /// </summary>
    public const string ESCORTPANEL_RefreshBtn = "RefreshBtn";
    /// <summary>
    /// "MyselfCar" has no suffix. Contains("Car") would also match the EscortCar values and
    /// "SelectCarBtn".
    /// </summary>
    public const string ESCORTPANEL_MyselfCar = "MyselfCar";

    //EscortRobPanel (Assets/AssetsForSGFile/UI/LuaUI/Escort/EscortRobPanel.prefab)
    public const string ESCORTROBPANEL_RobBtn = "RobBtn";

    //EscortSelectCarPanel (Assets/AssetsForSGFile/UI/LuaUI/Escort/EscortSelectCarPanel.prefab)
    public const string ESCORTSELECTCARPANEL_RefreshTopQualityBtn = "RefreshTopQualityBtn";
    /// <summary>
    /// "RefreshTopQualityBtn" starts with "Refresh". StartsWith("Refresh") matches it together with
    /// every "RefreshBtn".
    /// </summary>
    public const string ESCORTSELECTCARPANEL_RefreshBtn = "RefreshBtn";
    /// <summary>
    /// "EscortSelfBtn" and "EscortForHelpBtn" begin with "Escort" as do the EscortCar values and
    /// TroopPanel's "EscortBtn".
    /// </summary>
    public const string ESCORTSELECTCARPANEL_EscortSelfBtn = "EscortSelfBtn";
    public const string ESCORTSELECTCARPANEL_EscortForHelpBtn = "EscortForHelpBtn";

    //EscortSelectHelpPanel (Assets/AssetsForSGFile/UI/LuaUI/Escort/EscortSelectHelpPanel.prefab)
    public const string ESCORTSELECTHELPPANEL_EscortHelperPanel = "EscortHelperPanel";
    /// <summary>
    /// EscortSelectHelpPanel has six distinct values. "EscortHelperPanel" is an element, and the
    /// rest are a grid and buttons.
    /// </summary>
    public const string ESCORTSELECTHELPPANEL_DetailBtn = "DetailBtn";
    public const string ESCORTSELECTHELPPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "GetMoreBtn" is unique.
    /// </summary>
    public const string ESCORTSELECTHELPPANEL_GetMoreBtn = "GetMoreBtn";
    public const string ESCORTSELECTHELPPANEL_SelectHelpBtn = "SelectHelpBtn";
    public const string ESCORTSELECTHELPPANEL_RefreshBtn = "RefreshBtn";

    //EscortSetHelpPanel (Assets/AssetsForSGFile/UI/LuaUI/Escort/EscortSetHelpPanel.prefab)
    public const string ESCORTSETHELPPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// EscortCar0 through EscortCar4 differ only in their final digit. Building "EscortCar" + i for
    /// i from 0 to 4 yields exactly these five values, while i = 5 gives a string defined nowhere
    /// here.
    /// </summary>
    public const string ESCORTSETHELPPANEL_EscortCar0 = "EscortCar0";
    public const string ESCORTSETHELPPANEL_EscortCar1 = "EscortCar1";
    public const string ESCORTSETHELPPANEL_EscortCar2 = "EscortCar2";
    public const string ESCORTSETHELPPANEL_EscortCar3 = "EscortCar3";
    /// <summary>
    /// The last of the numbered car names, with digit 4. Adding a sixth slot would need a new
    /// constant.
    /// </summary>
    public const string ESCORTSETHELPPANEL_EscortCar4 = "EscortCar4";
    public const string ESCORTSETHELPPANEL_ConfirmBtn = "ConfirmBtn";
    /// <summary>
    /// EscortSetHelpPanel closes with shared confirm and cancel names.
    /// </summary>
    public const string ESCORTSETHELPPANEL_CancelBtn = "CancelBtn";

    //DefendFormPanel (Assets/AssetsForSGFile/UI/LuaUI/Form/DefendFormPanel.prefab)
    public const string DEFENDFORMPANEL_FormPointGrid = "FormPointGrid";
    /// <summary>
    /// DefendFormPanel and FormPanel define the same two strings, "FormPointGrid" and
    /// "FormPointVisual". A value alone cannot show which form panel raised it.
    /// </summary>
    public const string DEFENDFORMPANEL_FormPointVisual = "FormPointVisual";

    //FormPanel (Assets/AssetsForSGFile/UI/LuaUI/Form/FormPanel.prefab)
    public const string FORMPANEL_FormPointGrid = "FormPointGrid";
    /// <summary>
    /// Same as DEFENDFORMPANEL_FormPointVisual. The two stay equal only if edited together.
    /// </summary>
    public const string FORMPANEL_FormPointVisual = "FormPointVisual";

    //FriendPanel (Assets/AssetsForSGFile/UI/LuaUI/Friend/FriendPanel.prefab)
    public const string FRIENDPANEL_FriendItem = "FriendItem";
    /// <summary>
    /// FriendPanel has eighteen distinct values. "SendGiftBtn" and "OneBtnSendGift" both contain
    /// "SendGift" but differ as whole strings.
    /// </summary>
    public const string FRIENDPANEL_SendGiftBtn = "SendGiftBtn";
    public const string FRIENDPANEL_AddFriendBtn = "AddFriendBtn";
    public const string FRIENDPANEL_ItemGrid = "ItemGrid";
    public const string FRIENDPANEL_ClearInputBtn = "ClearInputBtn";
    public const string FRIENDPANEL_SearchBtn = "SearchBtn";
    /// <summary>
    /// "OneBtnSendGift" and "OneBtnGainGift" put "Btn" in the middle rather than at the end.
    /// EndsWith("Btn") misses both.
    /// </summary>
    public const string FRIENDPANEL_OneBtnSendGift = "OneBtnSendGift";
    /// <summary>
    /// The value "GiftItem" equals the name of the GiftItem prefab given in its section comment. As
    /// a value it is just another string.
    /// </summary>
    public const string FRIENDPANEL_GiftItem = "GiftItem";
    public const string FRIENDPANEL_GainGiftBtn = "GainGiftBtn";
    public const string FRIENDPANEL_OneBtnGainGift = "OneBtnGainGift";
    /// <summary>
    /// EndsWith("MarkBtn") matches the five values from here to FriendMarkBtn, plus the shared
    /// "MarkBtn" of other panels.
    /// </summary>
    public const string FRIENDPANEL_GoToMarkBtn = "GoToMarkBtn";
    public const string FRIENDPANEL_DeleteMarkBtn = "DeleteMarkBtn";
    /// <summary>
    /// Mine, Enemy and Friend each appear once as a MarkBtn and once as a FilterBtn. Each pair
    /// differs only in "Mark" versus "Filter".
    /// </summary>
    public const string FRIENDPANEL_MineMarkBtn = "MineMarkBtn";
    public const string FRIENDPANEL_EnemyMarkBtn = "EnemyMarkBtn";
    public const string FRIENDPANEL_FriendMarkBtn = "FriendMarkBtn";
    /// <summary>
    /// EndsWith("FilterBtn") matches exactly the four values from AllFilterBtn to FriendFilterBtn.
    /// </summary>
    public const string FRIENDPANEL_AllFilterBtn = "AllFilterBtn";
    public const string FRIENDPANEL_MineFilterBtn = "MineFilterBtn";
    public const string FRIENDPANEL_EnemyFilterBtn = "EnemyFilterBtn";
    /// <summary>
    /// Last of FriendPanel's filter quartet.
    /// </summary>
    public const string FRIENDPANEL_FriendFilterBtn = "FriendFilterBtn";

    //GainPanel (Assets/AssetsForSGFile/UI/LuaUI/Gain/GainPanel.prefab)
    public const string GAINPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "UseBtn" is also GoodsUsedPanel's value, and "UseGiftBtn" and "UseFormBtn" contain "Use"
    /// without being equal to it.
    /// </summary>
    public const string GAINPANEL_UseBtn = "UseBtn";
    /// <summary>
    /// "VIPBtn" and PayPlanPanel's "VipBtn" differ only in letter case. Ordinal equality returns
    /// false, while OrdinalIgnoreCase returns true.
    /// </summary>
    public const string GAINPANEL_VIPBtn = "VIPBtn";
    /// <summary>
    /// "ResBtn" is unique to GainPanel.
    /// </summary>
    public const string GAINPANEL_ResBtn = "ResBtn";

    //ResUpdatePanel (Assets/AssetsForSGFile/UI/LuaUI/Login/ResUpdatePanel.prefab)
    public const string RESUPDATEPANEL_Cancel = "Cancel";
    /// <summary>
    /// "OK" and "Cancel" are the only values in ResUpdatePanel and carry no "Btn" suffix. "Cancel"
    /// is a prefix of every "CancelBtn", so only exact equality isolates it.
    /// </summary>
    public const string RESUPDATEPANEL_OK = "OK";

    #region LoginPanel
    //DevGameEntryPanel (Assets/AssetsForSGFile/UI/LuaUI/LoginPanel/DevGameEntryPanel.prefab)
    public const string DEVGAMEENTRYPANEL_NewAccountButton = "NewAccountButton";
    /// <summary>
    /// The surrounding #region only folds lines in an editor and has no effect on compilation or on
    /// these values. "NewAccountButton" and its neighbours use the "Button" suffix.
    /// </summary>
    public const string DEVGAMEENTRYPANEL_EnterGameButton = "EnterGameButton";
    /// <summary>
    /// "CreateRoleButton" is not CreateRolePanel's value set. That panel uses "EnterBtn" and
    /// others, none equal to this string.
    /// </summary>
    public const string DEVGAMEENTRYPANEL_CreateRoleButton = "CreateRoleButton";

    //GameEntryPanel (Assets/AssetsForSGFile/UI/LuaUI/LoginPanel/GameEntryPanel.prefab)
    public const string GAMEENTRYPANEL_SelectEntryButton = "SelectEntryButton";
    /// <summary>
    /// "EnterButton" is shorter than DevGameEntryPanel's "EnterGameButton". Neither equals the
    /// other.
    /// </summary>
    public const string GAMEENTRYPANEL_EnterButton = "EnterButton";

    //PFTokenPanel (Assets/AssetsForSGFile/UI/LuaUI/LoginPanel/PFTokenPanel.prefab)
    public const string PFTOKENPANEL_LoginButton = "LoginButton";

    //SelectServerPanel (Assets/AssetsForSGFile/UI/LuaUI/LoginPanel/SelectServerPanel.prefab)
    public const string SELECTSERVERPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "ServerEntry" ends in "Entry" like HomePanel's values. A suffix test for "Entry" would mix
    /// them.
    /// </summary>
    public const string SELECTSERVERPANEL_ServerEntry = "ServerEntry";
    /// <summary>
    /// "TabItem" is also RANKPANEL_TabItem.
    /// </summary>
    public const string SELECTSERVERPANEL_TabItem = "TabItem";

    #endregion
    //GeneralBoxPanel (Assets/AssetsForSGFile/UI/LuaUI/RecordDraw/GeneralBoxPanel.prefab)
    public const string GENERALBOXPANEL_GeneralBoxAward = "GeneralBoxAward";
    /// <summary>
    /// GeneralBoxPanel's seven values are distinct. "GeneralBoxAward" has no suffix, and
    /// "GeneralBtn" is unique.
    /// </summary>
    public const string GENERALBOXPANEL_CoinBtn = "CoinBtn";
    public const string GENERALBOXPANEL_GoldBtn = "GoldBtn";
    public const string GENERALBOXPANEL_AdvanceBtn = "AdvanceBtn";
    /// <summary>
    /// "LuckTipBtn" and MissionPanel's "TipBtn" and "DailyRewardTipBtn" all end in "TipBtn".
    /// EndsWith("TipBtn") matches all three.
    /// </summary>
    public const string GENERALBOXPANEL_LuckTipBtn = "LuckTipBtn";
    public const string GENERALBOXPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// GeneralBoxPanel is followed by a #region marker, which again only affects editor folding.
    /// </summary>
    public const string GENERALBOXPANEL_GeneralBtn = "GeneralBtn";
    #region General Chip
    //GeneralChipPanel (Assets/AssetsForSGFile/UI/LuaUI/GeneralChip/GeneralChipPanel.prefab)
    public const string GENERALCHIPPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// GeneralChipPanel shares Icon and NationIcon with GeneralPanel and GeneralPromotePanel.
    /// "NationIcon" ends with "Icon", so EndsWith("Icon") cannot separate the two.
    /// </summary>
    public const string GENERALCHIPPANEL_Icon = "Icon";
    public const string GENERALCHIPPANEL_NationIcon = "NationIcon";
    public const string GENERALCHIPPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "HuntBtn" also appears in GeneralPanel.
    /// </summary>
    public const string GENERALCHIPPANEL_HuntBtn = "HuntBtn";
    public const string GENERALCHIPPANEL_OneBtn = "OneBtn";
    /// <summary>
    /// "OneBtn" and "TenBtn" are unique to this panel. "DrawOneBtn" ends with "OneBtn", so an
    /// EndsWith test reaches it too.
    /// </summary>
    public const string GENERALCHIPPANEL_TenBtn = "TenBtn";
    /// <summary>
    /// The chip panel ends with the widely shared "OperationBtn".
    /// </summary>
    public const string GENERALCHIPPANEL_OperationBtn = "OperationBtn";
    #endregion
    #region General
    //GeneralPanel (Assets/AssetsForSGFile/UI/LuaUI/General/GeneralPanel.prefab)
    public const string GENERALPANEL_Icon = "Icon";
    /// <summary>
    /// "BattleIcon" is shared only with GeneralPromotePanel. It contains "Icon" but is not equal to
    /// it.
    /// </summary>
    public const string GENERALPANEL_BattleIcon = "BattleIcon";
    public const string GENERALPANEL_NationIcon = "NationIcon";
    /// <summary>
    /// "SkillItem" is also used by PlayerInfoPanel and TroopSoldierSelectPanel. GeneralPromotePanel
    /// uses "SkillInfoItem", a different string.
    /// </summary>
    public const string GENERALPANEL_SkillItem = "SkillItem";
    public const string GENERALPANEL_PromoteBtn = "PromoteBtn";
    public const string GENERALPANEL_ComposeBtn = "ComposeBtn";
    public const string GENERALPANEL_GainBtn = "GainBtn";
    /// <summary>
    /// GeneralPanel's eight values are distinct from one another.
    /// </summary>
    public const string GENERALPANEL_HuntBtn = "HuntBtn";

    //GeneralPromotePanel (Assets/AssetsForSGFile/UI/LuaUI/General/GeneralPromotePanel.prefab)
    public const string GENERALPROMOTEPANEL_Icon = "Icon";
    /// <summary>
    /// GeneralPromotePanel has nineteen values, pairwise distinct. Several are image or element
    /// names ("Bg", "TimeIcon", "InfoBg") rather than buttons.
    /// </summary>
    public const string GENERALPROMOTEPANEL_BattleIcon = "BattleIcon";
    public const string GENERALPROMOTEPANEL_NationIcon = "NationIcon";
    public const string GENERALPROMOTEPANEL_ItemGrid = "ItemGrid";
    public const string GENERALPROMOTEPANEL_PromoteBtn = "PromoteBtn";
    public const string GENERALPROMOTEPANEL_ComposeBtn = "ComposeBtn";
    public const string GENERALPROMOTEPANEL_GainBtn = "GainBtn";
    /// <summary>
    /// "Bg" is a substring of "Bg2" and "InfoBg". Only exact equality selects this two-letter value
    /// alone.
    /// </summary>
    public const string GENERALPROMOTEPANEL_Bg = "Bg";
    public const string GENERALPROMOTEPANEL_TimeIcon = "TimeIcon";
    public const string GENERALPROMOTEPANEL_RateIcon = "RateIcon";
    /// <summary>
    /// "TimeIcon", "RateIcon" and "ArrowIcon" all end with "Icon", as do "Icon", "BattleIcon" and
    /// "NationIcon" in this same panel. That gives six EndsWith("Icon") matches within
    /// GeneralPromotePanel.
    /// </summary>
    public const string GENERALPROMOTEPANEL_ArrowIcon = "ArrowIcon";
    /// <summary>
    /// "ExpGoods" and "SkillExpGoods" both end with "ExpGoods". A suffix match does not distinguish
    /// them.
    /// </summary>
    public const string GENERALPROMOTEPANEL_ExpGoods = "ExpGoods";
    public const string GENERALPROMOTEPANEL_EndBtn = "EndBtn";
    /// <summary>
    /// "AddQueueBtn" is unique. It contains "Add" but differs from the "AddBtn" of other panels.
    /// </summary>
    public const string GENERALPROMOTEPANEL_AddQueueBtn = "AddQueueBtn";
    public const string GENERALPROMOTEPANEL_InfoBg = "InfoBg";
    /// <summary>
    /// "StartBtn" and "EndBtn" are unique to this panel.
    /// </summary>
    public const string GENERALPROMOTEPANEL_StartBtn = "StartBtn";
    public const string GENERALPROMOTEPANEL_UpgradeStarBtn = "UpgradeStarBtn";
    /// <summary>
    /// "Bg2" is "Bg" plus a digit. StartsWith("Bg") matches both Bg and Bg2.
    /// </summary>
    public const string GENERALPROMOTEPANEL_Bg2 = "Bg2";
    public const string GENERALPROMOTEPANEL_SkillInfoItem = "SkillInfoItem";
    /// <summary>
    /// Ends GeneralPromotePanel. No value here is reused from outside except Icon, BattleIcon,
    /// NationIcon, ItemGrid, PromoteBtn, ComposeBtn, GainBtn and UpgradeStarBtn.
    /// </summary>
    public const string GENERALPROMOTEPANEL_SkillExpGoods = "SkillExpGoods";
    #endregion

    //GrandCouncilPanel (Assets/AssetsForSGFile/UI/LuaUI/GrandCouncil/GrandCouncilPanel.prefab)
    public const string GRANDCOUNCILPANEL_EntryBtn = "EntryBtn";
    /// <summary>
    /// "EntryBtn" ends in "Btn" while HomePanel's entries end in "Entry". It is distinct from
    /// "GrandCouncilEntry".
    /// </summary>
    public const string GRANDCOUNCILPANEL_InfoBtn = "InfoBtn";

    //GroupWarPanel (Assets/AssetsForSGFile/UI/LuaUI/GroupWar/GroupWarPanel.prefab)
    public const string GROUPWARPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// GroupWarPanel's four values are distinct. "ExitBtn" is also used by LegionMemberCheckPanel
    /// and LegionPanel.
    /// </summary>
    public const string GROUPWARPANEL_CheckBtn = "CheckBtn";
    /// <summary>
    /// "PlayBackBtn" is unique. The report panels' "PlayBtn" is a different string.
    /// </summary>
    public const string GROUPWARPANEL_PlayBackBtn = "PlayBackBtn";
    public const string GROUPWARPANEL_ExitBtn = "ExitBtn";

    #region Guide
    //GuideAssistantPanel (Assets/AssetsForSGFile/UI/LuaUI/Guide/GuideAssistantPanel.prefab)
    public const string GUIDEASSISTANTPANEL_CloseBtn = "CloseBtn";

    //GuideBlackCurtainPanel (Assets/AssetsForSGFile/UI/LuaUI/Guide/GuideBlackCurtainPanel.prefab)
    public const string GUIDEBLACKCURTAINPANEL_BlackCurtainPanel = "BlackCurtainPanel";

    //GuideSkipPanel (Assets/AssetsForSGFile/UI/LuaUI/Guide/GuideSkipPanel.prefab)
    public const string GUIDESKIPPANEL_SkipBtn = "SkipBtn";
    #endregion
    #region Help
    //AssistantPanel (Assets/AssetsForSGFile/UI/LuaUI/Help/AssistantPanel.prefab)
    public const string ASSISTANTPANEL_LinkText = "LinkText";
    /// <summary>
    /// AssistantPanel shares "LinkText" with the LinkText prefab's constant. Both hold the same
    /// string.
    /// </summary>
    public const string ASSISTANTPANEL_CloseBtn = "CloseBtn";

    //HelpPanel (Assets/AssetsForSGFile/UI/LuaUI/Help/HelpPanel.prefab)
    public const string HELPPANEL_Title = "Title";
    #endregion
    //HomePanel (Assets/AssetsForSGFile/UI/LuaUI/Home/HomePanel.prefab)
    public const string HOMEPANEL_PlayerInfoEntry = "PlayerInfoEntry";
    /// <summary>
    /// HomePanel's values are pairwise distinct, so a single switch over them compiles without
    /// duplicate-label errors. Most end in "Entry", several end in "Btn", and "QuestTask" and
    /// "MainCity" have neither.
    /// </summary>
    public const string HOMEPANEL_WarehouseReserveEntry = "WarehouseReserveEntry";
    public const string HOMEPANEL_PowerEntry = "PowerEntry";
    public const string HOMEPANEL_GainEntry = "GainEntry";
    public const string HOMEPANEL_RechargeEntry = "RechargeEntry";
    public const string HOMEPANEL_VIPEntry = "VIPEntry";
    /// <summary>
    /// "OpenActBtn" and "CloseActBtn" differ only in their first word. Both end with "ActBtn", and
    /// "ActEntry" is a third, separate name.
    /// </summary>
    public const string HOMEPANEL_OpenActBtn = "OpenActBtn";
    public const string HOMEPANEL_CloseActBtn = "CloseActBtn";
    public const string HOMEPANEL_ActEntry = "ActEntry";
    public const string HOMEPANEL_AssisterEntry = "AssisterEntry";
    /// <summary>
    /// "BuildableBuildingGOTOBtn" spells GOTO in capitals, whereas OSActivityPanel has "GoToBtn".
    /// Ordinal Contains("GoTo") does not match this value.
    /// </summary>
    public const string HOMEPANEL_BuildableBuildingKnowBtn = "BuildableBuildingKnowBtn";
    public const string HOMEPANEL_BuildableBuildingGOTOBtn = "BuildableBuildingGOTOBtn";
    public const string HOMEPANEL_BuildingInfoEntry = "BuildingInfoEntry";
    public const string HOMEPANEL_BarrackEntry = "BarrackEntry";
    public const string HOMEPANEL_AcademeEntry = "AcademeEntry";
    /// <summary>
    /// "GrandCouncilEntry" differs from GrandCouncilPanel's own "EntryBtn", even though both start
    /// or end with "Entry".
    /// </summary>
    public const string HOMEPANEL_GrandCouncilEntry = "GrandCouncilEntry";
    public const string HOMEPANEL_BuildPosEntry = "BuildPosEntry";
    public const string HOMEPANEL_LegionEntry = "LegionEntry";
    /// <summary>
    /// "CapitalAttackedBtn" and "CityAttackedBtn" both end with "AttackedBtn". A suffix test picks
    /// up both.
    /// </summary>
    public const string HOMEPANEL_CapitalAttackedBtn = "CapitalAttackedBtn";
    public const string HOMEPANEL_CityAttackedBtn = "CityAttackedBtn";
    public const string HOMEPANEL_BeStationBtn = "BeStationBtn";
    /// <summary>
    /// "CapitalWarBtn" is also CAPITALPANEL_CapitalWarBtn. StartsWith("CapitalWar") additionally
    /// matches "CapitalWarApplyBtn" and "CapitalWarReadyBtn" just below.
    /// </summary>
    public const string HOMEPANEL_CapitalWarBtn = "CapitalWarBtn";
    /// <summary>
    /// "QuestTask" has neither the "Entry" nor the "Btn" ending. Filters based on those suffixes
    /// skip it.
    /// </summary>
    public const string HOMEPANEL_QuestTask = "QuestTask";
    public const string HOMEPANEL_StationBtn = "StationBtn";
    public const string HOMEPANEL_CapitalWarApplyBtn = "CapitalWarApplyBtn";
    public const string HOMEPANEL_CapitalWarReadyBtn = "CapitalWarReadyBtn";
    public const string HOMEPANEL_MissionTipsEntry = "MissionTipsEntry";
    /// <summary>
    /// "ChatEntry" differs from "ChatBtn", which is used by CommonPlayerInfoPanel,
    /// LegionMemberCheckPanel and LegionPanel.
    /// </summary>
    public const string HOMEPANEL_ChatEntry = "ChatEntry";
    public const string HOMEPANEL_CampaignEntry = "CampaignEntry";
    public const string HOMEPANEL_TroopsEntry = "TroopsEntry";
    public const string HOMEPANEL_MissionEntry = "MissionEntry";
    public const string HOMEPANEL_MailEntry = "MailEntry";
    public const string HOMEPANEL_MoreEntry = "MoreEntry";
    /// <summary>
    /// "ReduceEntry" differs from the "ReduceBtn" used by EquipImprove and LegionTechInfo panels.
    /// </summary>
    public const string HOMEPANEL_ReduceEntry = "ReduceEntry";
    public const string HOMEPANEL_PackagesEntry = "PackagesEntry";
    public const string HOMEPANEL_FriendEntry = "FriendEntry";
    public const string HOMEPANEL_RankEntry = "RankEntry";
    public const string HOMEPANEL_OptionsEntry = "OptionsEntry";
    public const string HOMEPANEL_HelpEntry = "HelpEntry";
    public const string HOMEPANEL_ShopEntry = "ShopEntry";
    /// <summary>
    /// "MainCity" has no suffix and does not equal TroopPanel's "MainCityFormBtn", which starts
    /// with it.
    /// </summary>
    public const string HOMEPANEL_MainCity = "MainCity";
    public const string HOMEPANEL_WorldEntry = "WorldEntry";
    /// <summary>
    /// "LocationSelfBtn" and "LocationPosBtn" both start with "Location". CommonPlayerInfoPanel's
    /// value is spelled differently and does not share that prefix.
    /// </summary>
    public const string HOMEPANEL_LocationSelfBtn = "LocationSelfBtn";
    public const string HOMEPANEL_SearchBtn = "SearchBtn";
    public const string HOMEPANEL_LocationPosBtn = "LocationPosBtn";
    /// <summary>
    /// HomePanel closes with "MarkBtn", shared with several other panels.
    /// </summary>
    public const string HOMEPANEL_MarkBtn = "MarkBtn";
    #region Legion
    //LegionArrangePanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionArrangePanel.prefab)
    public const string LEGIONARRANGEPANEL_JobBtn1 = "JobBtn1";
    /// <summary>
    /// JobBtn1 to JobBtn3 differ only in the last digit. "JobBtn" + i for i = 1, 2, 3 reproduces
    /// them, and i = 0 or 4 gives a value not defined here.
    /// </summary>
    public const string LEGIONARRANGEPANEL_JobBtn2 = "JobBtn2";
    /// <summary>
    /// The third and last numbered job button.
    /// </summary>
    public const string LEGIONARRANGEPANEL_JobBtn3 = "JobBtn3";

    //LegionCheckPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionCheckPanel.prefab)
    public const string LEGIONCHECKPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "ApplyBtn" and "AppliedBtn" share the prefix "Appl". StartsWith("Appl") matches both, while
    /// equality keeps them apart.
    /// </summary>
    public const string LEGIONCHECKPANEL_ApplyBtn = "ApplyBtn";
    /// <summary>
    /// "AppliedBtn" is unique to LegionCheckPanel.
    /// </summary>
    public const string LEGIONCHECKPANEL_AppliedBtn = "AppliedBtn";

    //LegionCreatePanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionCreatePanel.prefab)
    public const string LEGIONCREATEPANEL_LegionInfoItem = "LegionInfoItem";
    /// <summary>
    /// LegionCreatePanel's four values recur in LegionPanel: LegionInfoItem, NextBtn and SearchBtn.
    /// Only "CreateBtn" is shared with LegionIntroductionPanel instead.
    /// </summary>
    public const string LEGIONCREATEPANEL_NextBtn = "NextBtn";
    public const string LEGIONCREATEPANEL_SearchBtn = "SearchBtn";
    /// <summary>
    /// "CreateBtn" is also LEGIONINTRODUCTIONPANEL_CreateBtn.
    /// </summary>
    public const string LEGIONCREATEPANEL_CreateBtn = "CreateBtn";

    //LegionDismissPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionDismissPanel.prefab)
    public const string LEGIONDISMISSPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// LegionDismissPanel holds only the shared close and sure names.
    /// </summary>
    public const string LEGIONDISMISSPANEL_SureBtn = "SureBtn";

    //LegionIntroductionPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionIntroductionPanel.prefab)
    public const string LEGIONINTRODUCTIONPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// LegionIntroductionPanel's "JoinBtn" also appears in TroopPanel and TroopSet.
    /// </summary>
    public const string LEGIONINTRODUCTIONPANEL_GainBtn = "GainBtn";
    public const string LEGIONINTRODUCTIONPANEL_CreateBtn = "CreateBtn";
    /// <summary>
    /// "JoinBtn" ends the introduction panel's list.
    /// </summary>
    public const string LEGIONINTRODUCTIONPANEL_JoinBtn = "JoinBtn";

    //LegionMemberCheckPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionMemberCheckPanel.prefab)
    public const string LEGIONMEMBERCHECKPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// LegionMemberCheckPanel has eight distinct values. "FriendBtn" also appears in
    /// CommonPlayerInfoPanel and MailPanel.
    /// </summary>
    public const string LEGIONMEMBERCHECKPANEL_FriendBtn = "FriendBtn";
    public const string LEGIONMEMBERCHECKPANEL_ChatBtn = "ChatBtn";
    /// <summary>
    /// "UpgradePositionBtn" is unique. It starts with "Upgrade" like several upgrade buttons
    /// elsewhere.
    /// </summary>
    public const string LEGIONMEMBERCHECKPANEL_UpgradePositionBtn = "UpgradePositionBtn";
    public const string LEGIONMEMBERCHECKPANEL_ArrangeBtn = "ArrangeBtn";
    /// <summary>
    /// "TransferBtn" and "KickOutBtn" are unique to this panel.
    /// </summary>
    public const string LEGIONMEMBERCHECKPANEL_TransferBtn = "TransferBtn";
    public const string LEGIONMEMBERCHECKPANEL_KickOutBtn = "KickOutBtn";
    /// <summary>
    /// "ExitBtn" is shared with LegionPanel and GroupWarPanel.
    /// </summary>
    public const string LEGIONMEMBERCHECKPANEL_ExitBtn = "ExitBtn";

    //LegionPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionPanel.prefab)
    public const string LEGIONPANEL_RecruitBtn = "RecruitBtn";
    /// <summary>
    /// LegionPanel has fifteen distinct values. "RecruitBtn", "EditBtn", "SendMailBtn",
    /// "ApplicantItem", "RejectBtn", "AgreeBtn", "AllRejectBtn", "OpentBtn" and "LegionMailInfoBtn"
    /// occur only here.
    /// </summary>
    public const string LEGIONPANEL_ExitBtn = "ExitBtn";
    public const string LEGIONPANEL_EditBtn = "EditBtn";
    public const string LEGIONPANEL_ChatBtn = "ChatBtn";
    public const string LEGIONPANEL_MemberItem = "MemberItem";
    public const string LEGIONPANEL_SendMailBtn = "SendMailBtn";
    public const string LEGIONPANEL_ApplicantItem = "ApplicantItem";
    /// <summary>
    /// "RejectBtn" is a suffix of "AllRejectBtn". EndsWith("RejectBtn") matches both, so equality
    /// is needed to tell the two apart.
    /// </summary>
    public const string LEGIONPANEL_RejectBtn = "RejectBtn";
    public const string LEGIONPANEL_AgreeBtn = "AgreeBtn";
    public const string LEGIONPANEL_AllRejectBtn = "AllRejectBtn";
    public const string LEGIONPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// The value is "OpentBtn" exactly as the identifier spells it. Comparison with "OpenBtn" from
    /// other panels fails.
    /// </summary>
    public const string LEGIONPANEL_OpentBtn = "OpentBtn";
    /// <summary>
    /// "LegionMailInfoBtn" ends with "InfoBtn". EndsWith("InfoBtn") reaches it as well as every
    /// plain "InfoBtn".
    /// </summary>
    public const string LEGIONPANEL_LegionMailInfoBtn = "LegionMailInfoBtn";
    public const string LEGIONPANEL_LegionInfoItem = "LegionInfoItem";
    public const string LEGIONPANEL_NextBtn = "NextBtn";
    /// <summary>
    /// The last three LegionPanel values duplicate LegionCreatePanel's LegionInfoItem, NextBtn and
    /// SearchBtn.
    /// </summary>
    public const string LEGIONPANEL_SearchBtn = "SearchBtn";

    //LegionSettingPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionSettingPanel.prefab)
    public const string LEGIONSETTINGPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "SaveBtn" is unique to LegionSettingPanel.
    /// </summary>
    public const string LEGIONSETTINGPANEL_SaveBtn = "SaveBtn";

    //LegionShopPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionShopPanel.prefab)
    public const string LEGIONSHOPPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// LegionShopPanel repeats InfoBtn, ItemGrid and OperationBtn. No string is specific to it.
    /// </summary>
    public const string LEGIONSHOPPANEL_ItemGrid = "ItemGrid";
    public const string LEGIONSHOPPANEL_OperationBtn = "OperationBtn";

    //LegionCampaignPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionTech/LegionCampaignPanel.prefab)
    public const string LEGIONCAMPAIGNPANEL_ChapterItem = "ChapterItem";

    //LegionTechInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionTech/LegionTechInfoPanel.prefab)
    public const string LEGIONTECHINFOPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "DonateBtn" is unique. "ReduceBtn" is shared with EquipImprovePanel.
    /// </summary>
    public const string LEGIONTECHINFOPANEL_ReduceBtn = "ReduceBtn";
    public const string LEGIONTECHINFOPANEL_DonateBtn = "DonateBtn";

    //LegionTechPanel (Assets/AssetsForSGFile/UI/LuaUI/Legion/LegionTech/LegionTechPanel.prefab)
    public const string LEGIONTECHPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "AddBtn" also appears in EquipImprovePanel and WarehouseReservePanel. "AddQueueBtn" is
    /// distinct.
    /// </summary>
    public const string LEGIONTECHPANEL_AddBtn = "AddBtn";

    //BattleWelfareAllocationPanel (Assets/AssetsForSGFile/UI/LuaUI/LegionWelfare/BattleWelfareAllocationPanel.prefab)
    public const string BATTLEWELFAREALLOCATIONPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// BattleWelfareAllocationPanel and LegionActiveRankPanel hold identical values: CloseBtn,
    /// MemberItem and AllocationBtn. "MemberItem" is also a LegionPanel value.
    /// </summary>
    public const string BATTLEWELFAREALLOCATIONPANEL_MemberItem = "MemberItem";
    public const string BATTLEWELFAREALLOCATIONPANEL_AllocationBtn = "AllocationBtn";

    //DailyWelfareInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/LegionWelfare/DailyWelfareInfoPanel.prefab)
    public const string DAILYWELFAREINFOPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// DailyWelfareInfoPanel lists the grid before the close button. The order has no effect on the
    /// strings.
    /// </summary>
    public const string DAILYWELFAREINFOPANEL_CloseBtn = "CloseBtn";

    //LegionActiveRankPanel (Assets/AssetsForSGFile/UI/LuaUI/LegionWelfare/LegionActiveRankPanel.prefab)
    public const string LEGIONACTIVERANKPANEL_CloseBtn = "CloseBtn";
    public const string LEGIONACTIVERANKPANEL_MemberItem = "MemberItem";
    /// <summary>
    /// Same string as BATTLEWELFAREALLOCATIONPANEL_AllocationBtn.
    /// </summary>
    public const string LEGIONACTIVERANKPANEL_AllocationBtn = "AllocationBtn";

    //LegionWelfarePanel (Assets/AssetsForSGFile/UI/LuaUI/LegionWelfare/LegionWelfarePanel.prefab)
    public const string LEGIONWELFAREPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// LegionWelfarePanel has nine distinct values, several of them close variants of one another.
    /// </summary>
    public const string LEGIONWELFAREPANEL_CheckBtn = "CheckBtn";
    public const string LEGIONWELFAREPANEL_GainBtn = "GainBtn";
    /// <summary>
    /// "GainedBtn" differs from "GainBtn" by two letters. StartsWith("Gain") matches both, along
    /// with "GainActiveBtn" below and many others across the class.
    /// </summary>
    public const string LEGIONWELFAREPANEL_GainedBtn = "GainedBtn";
    public const string LEGIONWELFAREPANEL_OperationBtn = "OperationBtn";
    public const string LEGIONWELFAREPANEL_DetailBtn = "DetailBtn";
    public const string LEGIONWELFAREPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// "ActiveBtn" is a suffix of "GainActiveBtn" on the next line. EndsWith("ActiveBtn") matches
    /// both.
    /// </summary>
    public const string LEGIONWELFAREPANEL_ActiveBtn = "ActiveBtn";
    public const string LEGIONWELFAREPANEL_GainActiveBtn = "GainActiveBtn";
    /// <summary>
    /// "CollectBtn" is unique to LegionWelfarePanel.
    /// </summary>
    public const string LEGIONWELFAREPANEL_CollectBtn = "CollectBtn";
    #endregion
    #region Mail
    //MailAwardPanel (Assets/AssetsForSGFile/UI/LuaUI/Mail/MailAwardPanel.prefab)
    public const string MAILAWARDPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// MailAwardPanel pairs the shared "ItemGrid", "DeleteBtn" and "GainBtn".
    /// </summary>
    public const string MAILAWARDPANEL_DeleteBtn = "DeleteBtn";
    public const string MAILAWARDPANEL_GainBtn = "GainBtn";

    //MailItem (Assets/AssetsForSGFile/UI/LuaUI/Mail/MailItem.prefab)
    public const string MAILITEM_MailItem = "MailItem";
    /// <summary>
    /// "UnlockBtn".EndsWith("LockBtn") is false under ordinal comparison because of the lower-case
    /// 'l'. The lock and unlock values stay separate even under suffix tests, though
    /// OrdinalIgnoreCase would join them.
    /// </summary>
    public const string MAILITEM_LockBtn = "LockBtn";
    /// <summary>
    /// MailItem's own first value is "MailItem", the same text as its prefab name in the section
    /// comment.
    /// </summary>
    public const string MAILITEM_UnlockBtn = "UnlockBtn";

    //MailPanel (Assets/AssetsForSGFile/UI/LuaUI/Mail/MailPanel.prefab)
    public const string MAILPANEL_DeleteBtn = "DeleteBtn";
    /// <summary>
    /// "ReadAllBtn" and "GainAllBtn" both end with "AllBtn". A suffix test reaches both, but not
    /// "SelectAll", which lacks "Btn".
    /// </summary>
    public const string MAILPANEL_ReadAllBtn = "ReadAllBtn";
    public const string MAILPANEL_GainAllBtn = "GainAllBtn";
    public const string MAILPANEL_FriendBtn = "FriendBtn";
    /// <summary>
    /// "WriteBtn" is shared with MailReadPanel and CommonPlayerInfoPanel.
    /// </summary>
    public const string MAILPANEL_WriteBtn = "WriteBtn";

    //MailReadPanel (Assets/AssetsForSGFile/UI/LuaUI/Mail/MailReadPanel.prefab)
    public const string MAILREADPANEL_DeleteBtn = "DeleteBtn";
    /// <summary>
    /// "ContactBtn" is also used by OptionsPanel.
    /// </summary>
    public const string MAILREADPANEL_ContactBtn = "ContactBtn";
    public const string MAILREADPANEL_WriteBtn = "WriteBtn";

    //MailWritePanel (Assets/AssetsForSGFile/UI/LuaUI/Mail/MailWritePanel.prefab)
    public const string MAILWRITEPANEL_SelectBtn = "SelectBtn";
    /// <summary>
    /// MailWritePanel's "SendBtn" matches ChatPanel's value, and "SelectBtn" matches
    /// CommonSelectPlayerPanel's.
    /// </summary>
    public const string MAILWRITEPANEL_CancelBtn = "CancelBtn";
    public const string MAILWRITEPANEL_SendBtn = "SendBtn";
    #endregion
    //ManufacturePanel (Assets/AssetsForSGFile/UI/LuaUI/Manufacture/ManufacturePanel.prefab)
    public const string MANUFACTUREPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// ManufacturePanel adds ItemGrid before the three production buttons it shares with
    /// BarracksPanel and ParadeGroundPanel.
    /// </summary>
    public const string MANUFACTUREPANEL_ProduceBtn = "ProduceBtn";
    public const string MANUFACTUREPANEL_CancelBtn = "CancelBtn";
    /// <summary>
    /// Third copy of "SpeedUpBtn" among the production panels.
    /// </summary>
    public const string MANUFACTUREPANEL_SpeedUpBtn = "SpeedUpBtn";

    //ManufactureProducePanel (Assets/AssetsForSGFile/UI/LuaUI/Manufacture/ManufactureProducePanel.prefab)
    public const string MANUFACTUREPRODUCEPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// ManufactureProducePanel shares CloseBtn and SureBtn with BarracksProducePanel.
    /// </summary>
    public const string MANUFACTUREPRODUCEPANEL_ItemGrid = "ItemGrid";
    public const string MANUFACTUREPRODUCEPANEL_SureBtn = "SureBtn";

    #region Mission
    //AchAwardMissionPanel (Assets/AssetsForSGFile/UI/LuaUI/Mission/AchAwardMissionPanel.prefab)
    public const string ACHAWARDMISSIONPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// AchAwardMissionPanel and NovicePacksPanel both hold CloseBtn, ItemGrid and RewardBtn with
    /// identical strings.
    /// </summary>
    public const string ACHAWARDMISSIONPANEL_ItemGrid = "ItemGrid";
    public const string ACHAWARDMISSIONPANEL_RewardBtn = "RewardBtn";

    //DailyProgressMissionPanel (Assets/AssetsForSGFile/UI/LuaUI/Mission/DailyProgressMissionPanel.prefab)
    public const string DAILYPROGRESSMISSIONPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// DailyProgressMissionPanel has only shared values.
    /// </summary>
    public const string DAILYPROGRESSMISSIONPANEL_ItemGrid = "ItemGrid";

    //MissionPanel (Assets/AssetsForSGFile/UI/LuaUI/Mission/MissionPanel.prefab)
    public const string MISSIONPANEL_TipBtn = "TipBtn";
    /// <summary>
    /// MissionPanel has thirteen distinct values. "MainMissionGotoBtn" spells "Goto" with a
    /// lower-case 't', unlike "GoToBtn" elsewhere.
    /// </summary>
    public const string MISSIONPANEL_MainMissionGotoBtn = "MainMissionGotoBtn";
    public const string MISSIONPANEL_RewardBtn = "RewardBtn";
    /// <summary>
    /// "DailyRewardTipBtn" and "DailyProRewardBtn" both start with "Daily". The identifiers below
    /// keep their own spelling, "DaliyGotoBtn", in the value.
    /// </summary>
    public const string MISSIONPANEL_DailyRewardTipBtn = "DailyRewardTipBtn";
    public const string MISSIONPANEL_DailyProRewardBtn = "DailyProRewardBtn";
    /// <summary>
    /// The value equals the identifier's own spelling exactly. A comparison against "DailyGotoBtn"
    /// fails.
    /// </summary>
    public const string MISSIONPANEL_DaliyGotoBtn = "DaliyGotoBtn";
    public const string MISSIONPANEL_AcceptBtn = "AcceptBtn";
    public const string MISSIONPANEL_FinishBtn = "FinishBtn";
    /// <summary>
    /// "AcceptBtn", "FinishBtn" and "GiveUpBtn" are unique to MissionPanel.
    /// </summary>
    public const string MISSIONPANEL_GiveUpBtn = "GiveUpBtn";
    public const string MISSIONPANEL_RefreshBtn = "RefreshBtn";
    /// <summary>
    /// "WeeklyExplainBtn" ends with "ExplainBtn", the value of CAPITALPANEL_ExplainBtn, so
    /// EndsWith("ExplainBtn") matches both.
    /// </summary>
    public const string MISSIONPANEL_WeeklyExplainBtn = "WeeklyExplainBtn";
    public const string MISSIONPANEL_AchievementAwardBtn = "AchievementAwardBtn";
    /// <summary>
    /// "AchievementAwardBtn" and "AchievementRankBtn" share the prefix "Achievement". StartsWith
    /// matches the pair.
    /// </summary>
    public const string MISSIONPANEL_AchievementRankBtn = "AchievementRankBtn";

    //MissionTipPanel (Assets/AssetsForSGFile/UI/LuaUI/Mission/MissionTipPanel.prefab)
    public const string MISSIONTIPPANEL_ItemGrid = "ItemGrid";
    #endregion
    #region Novice
    //NovicePacksPanel (Assets/AssetsForSGFile/UI/LuaUI/NovicePacks/NovicePacksPanel.prefab)
    public const string NOVICEPACKSPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// NovicePacksPanel repeats AchAwardMissionPanel's three strings in the same order.
    /// </summary>
    public const string NOVICEPACKSPANEL_ItemGrid = "ItemGrid";
    public const string NOVICEPACKSPANEL_RewardBtn = "RewardBtn";
    #endregion
    #region Options
    //GameSettingsPanel (Assets/AssetsForSGFile/UI/LuaUI/Options/GameSettingsPanel.prefab)
    public const string GAMESETTINGSPANEL_OpenBtn = "OpenBtn";
    /// <summary>
    /// "OpenBtn" and "CloseBtn" make a pair here. "OpenBtn" also appears in PlayerInfoPanel, and
    /// LegionPanel's "OpentBtn" is a different string.
    /// </summary>
    public const string GAMESETTINGSPANEL_CloseBtn = "CloseBtn";

    //HeadSettingsPanel (Assets/AssetsForSGFile/UI/LuaUI/Options/HeadSettingsPanel.prefab)
    public const string HEADSETTINGSPANEL_HeadItem = "HeadItem";
    /// <summary>
    /// "HeadItem" is unique to HeadSettingsPanel.
    /// </summary>
    public const string HEADSETTINGSPANEL_SureBtn = "SureBtn";

    //OptionsPanel (Assets/AssetsForSGFile/UI/LuaUI/Options/OptionsPanel.prefab)
    public const string OPTIONSPANEL_GameSettingsBtn = "GameSettingsBtn";
    /// <summary>
    /// OptionsPanel's five values are distinct. "GameSettingsBtn" and "HeadSettingBtn" differ in
    /// plural, and the latter drops the 's'.
    /// </summary>
    public const string OPTIONSPANEL_UseGiftCardBtn = "UseGiftCardBtn";
    public const string OPTIONSPANEL_HeadSettingBtn = "HeadSettingBtn";
    public const string OPTIONSPANEL_ContactBtn = "ContactBtn";
    /// <summary>
    /// "ChangeAccountBtn" starts with "Change", as do TroopPanel's "ChangeBtn" and
    /// PlayerInfoPanel's "ChangeNameBtn".
    /// </summary>
    public const string OPTIONSPANEL_ChangeAccountBtn = "ChangeAccountBtn";

    //UseGiftCardPanel (Assets/AssetsForSGFile/UI/LuaUI/Options/UseGiftCardPanel.prefab)
    public const string USEGIFTCARDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "UseGiftBtn" is unique. "UseGiftCardBtn" in OptionsPanel starts with it.
    /// </summary>
    public const string USEGIFTCARDPANEL_UseGiftBtn = "UseGiftBtn";
    #endregion
    #region OSActivity
    //OSActivityBoxAwardPanel (Assets/AssetsForSGFile/UI/LuaUI/OSActivity/OSActivityBoxAwardPanel.prefab)
    public const string OSACTIVITYBOXAWARDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// OSActivityBoxAwardPanel repeats the CloseBtn, ItemGrid and RewardBtn trio.
    /// </summary>
    public const string OSACTIVITYBOXAWARDPANEL_ItemGrid = "ItemGrid";
    public const string OSACTIVITYBOXAWARDPANEL_RewardBtn = "RewardBtn";

    //OSActivityDetailPanel (Assets/AssetsForSGFile/UI/LuaUI/OSActivity/OSActivityDetailPanel.prefab)
    public const string OSACTIVITYDETAILPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "RewardItem" is unique. It ends in "Item" and starts with "Reward", matching neither
    /// "RewardBtn" nor "TabItem" by equality.
    /// </summary>
    public const string OSACTIVITYDETAILPANEL_RewardItem = "RewardItem";
    public const string OSACTIVITYDETAILPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// OSActivityDetailPanel ends with the shared "ConfirmBtn".
    /// </summary>
    public const string OSACTIVITYDETAILPANEL_ConfirmBtn = "ConfirmBtn";

    //OSActivityPanel (Assets/AssetsForSGFile/UI/LuaUI/OSActivity/OSActivityPanel.prefab)
    public const string OSACTIVITYPANEL_BoxBtn = "BoxBtn";
    /// <summary>
    /// "BoxBtn" is a suffix of "OpenBoxBtn" on the next line. EndsWith("BoxBtn") matches both.
    /// </summary>
    public const string OSACTIVITYPANEL_OpenBoxBtn = "OpenBoxBtn";
    /// <summary>
    /// "Day" is also OSRANKPANEL_Day. The three-letter value is contained in "DailyLoginPanel"? No:
    /// only whole-string equality against "Day" is reliable.
    /// </summary>
    public const string OSACTIVITYPANEL_Day = "Day";
    public const string OSACTIVITYPANEL_CheckBtn = "CheckBtn";
    public const string OSACTIVITYPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "OSARewardBtn" is unique. It ends with "RewardBtn" like the many plain "RewardBtn"
    /// constants.
    /// </summary>
    public const string OSACTIVITYPANEL_OSARewardBtn = "OSARewardBtn";
    /// <summary>
    /// "PayPlanBtn" is also a PayPlanPanel value.
    /// </summary>
    public const string OSACTIVITYPANEL_PayPlanBtn = "PayPlanBtn";
    /// <summary>
    /// "GoToBtn" appears in OSActivityPanel and OSRankPanel. HomePanel's "BuildableBuildingGOTOBtn"
    /// differs in case.
    /// </summary>
    public const string OSACTIVITYPANEL_GoToBtn = "GoToBtn";

    //OSRankPanel (Assets/AssetsForSGFile/UI/LuaUI/OSActivity/OSRankPanel.prefab)
    public const string OSRANKPANEL_Day = "Day";
    /// <summary>
    /// OSRankPanel has nine distinct values. "RankTab" and "SpecialsTab" end in "Tab", not
    /// "TabItem".
    /// </summary>
    public const string OSRANKPANEL_ItemGrid = "ItemGrid";
    public const string OSRANKPANEL_RankRewardBtn = "RankRewardBtn";
    /// <summary>
    /// OSRankPanel's "BuyBtn", "RewardBtn", "GoToBtn" and "HasRewardBtn" each appear in at least
    /// one other panel.
    /// </summary>
    public const string OSRANKPANEL_BuyBtn = "BuyBtn";
    public const string OSRANKPANEL_RewardBtn = "RewardBtn";
    public const string OSRANKPANEL_GoToBtn = "GoToBtn";
    /// <summary>
    /// "HasRewardBtn" is also PaidBackPanel's value, while PayPlanPanel's "HasRewardedBtn" is a
    /// different string.
    /// </summary>
    public const string OSRANKPANEL_HasRewardBtn = "HasRewardBtn";
    public const string OSRANKPANEL_RankTab = "RankTab";
    /// <summary>
    /// "SpecialsTab" is unique in the class.
    /// </summary>
    public const string OSRANKPANEL_SpecialsTab = "SpecialsTab";
    #endregion
    #region Packages
    //GoodsUsedPanel (Assets/AssetsForSGFile/UI/LuaUI/Packages/GoodsUsedPanel.prefab)
    public const string GOODSUSEDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// GoodsUsedPanel's three values all occur in other panels.
    /// </summary>
    public const string GOODSUSEDPANEL_ItemGrid = "ItemGrid";
    public const string GOODSUSEDPANEL_UseBtn = "UseBtn";

    //PackagesPanel (Assets/AssetsForSGFile/UI/LuaUI/Packages/PackagesPanel.prefab)
    public const string PACKAGESPANEL_Icon = "Icon";
    /// <summary>
    /// PackagesPanel has just Icon and OperationBtn, both shared.
    /// </summary>
    public const string PACKAGESPANEL_OperationBtn = "OperationBtn";
    #endregion
    //ParadeGroundPanel (Assets/AssetsForSGFile/UI/LuaUI/ParadeGround/ParadeGroundPanel.prefab)
    public const string PARADEGROUNDPANEL_ProduceBtn = "ProduceBtn";
    /// <summary>
    /// ParadeGroundPanel repeats BarracksPanel's three buttons in the same order.
    /// </summary>
    public const string PARADEGROUNDPANEL_CancelBtn = "CancelBtn";
    /// <summary>
    /// Third production panel ending in "SpeedUpBtn".
    /// </summary>
    public const string PARADEGROUNDPANEL_SpeedUpBtn = "SpeedUpBtn";

    //PaidBackPanel (Assets/AssetsForSGFile/UI/LuaUI/Record/PaidBackPanel.prefab)
    public const string PAIDBACKPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// PaidBackPanel's four values all recur elsewhere.
    /// </summary>
    public const string PAIDBACKPANEL_ItemGrid = "ItemGrid";
    public const string PAIDBACKPANEL_RewardBtn = "RewardBtn";
    /// <summary>
    /// "HasRewardBtn" matches OSRANKPANEL_HasRewardBtn exactly.
    /// </summary>
    public const string PAIDBACKPANEL_HasRewardBtn = "HasRewardBtn";

    //PayPlanPanel (Assets/AssetsForSGFile/UI/LuaUI/Record/PayPlanPanel.prefab)
    public const string PAYPLANPANEL_VipBtn = "VipBtn";
    /// <summary>
    /// "VipBtn" differs from GainPanel's "VIPBtn" only in case. Ordinal equality keeps them apart,
    /// while case-insensitive comparison merges them.
    /// </summary>
    public const string PAYPLANPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "FirstPayPlanRewardBtn" contains "PayPlan" and ends with "RewardBtn". It equals neither
    /// "PayPlanBtn" nor "RewardBtn".
    /// </summary>
    public const string PAYPLANPANEL_FirstPayPlanRewardBtn = "FirstPayPlanRewardBtn";
    public const string PAYPLANPANEL_PayPlanBtn = "PayPlanBtn";
    public const string PAYPLANPANEL_RewardBtn = "RewardBtn";
    /// <summary>
    /// "HasRewardedBtn" is unique to PayPlanPanel.
    /// </summary>
    public const string PAYPLANPANEL_HasRewardedBtn = "HasRewardedBtn";

    //PeakednessDataTip (Assets/AssetsForSGFile/UI/LuaUI/Rank/PeakednessDataTip.prefab)
    public const string PEAKEDNESSDATATIP_WorldBtn = "WorldBtn";
    /// <summary>
    /// "WorldBtn" and "LegionBtn" are unique to PeakednessDataTip. They differ from the report
    /// panels' "WorldChannelBtn" and "LegionChannelBtn".
    /// </summary>
    public const string PEAKEDNESSDATATIP_LegionBtn = "LegionBtn";

    //PlayerInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/RoleInfo/PlayerInfoPanel.prefab)
    public const string PLAYERINFOPANEL_BuyEnergyBtn = "BuyEnergyBtn";
    /// <summary>
    /// PlayerInfoPanel has twenty-nine distinct values, so one switch over them compiles.
    /// "HeadIcon" ends in "Icon" but is not equal to "Icon".
    /// </summary>
    public const string PLAYERINFOPANEL_HeadIcon = "HeadIcon";
    /// <summary>
    /// "VIP" is a prefix of GainPanel's "VIPBtn". StartsWith("VIP") matches both under ordinal
    /// comparison, and "VipBtn" only when ignoring case.
    /// </summary>
    public const string PLAYERINFOPANEL_VIP = "VIP";
    /// <summary>
    /// "ChangeNameBtn" is unique. PlayerRenamePanel uses "ConfirmBtn" and "CloseBtn".
    /// </summary>
    public const string PLAYERINFOPANEL_ChangeNameBtn = "ChangeNameBtn";
    public const string PLAYERINFOPANEL_SoldierInfoBtn = "SoldierInfoBtn";
    /// <summary>
    /// "GainOfficePrestigeBtn" and "GainPrestigeBtn" in PlayerPrestigePanel both end in
    /// "PrestigeBtn". "OpenPrestigeBtn" below does too.
    /// </summary>
    public const string PLAYERINFOPANEL_GainOfficePrestigeBtn = "GainOfficePrestigeBtn";
    public const string PLAYERINFOPANEL_OfficeInfoBtn = "OfficeInfoBtn";
    public const string PLAYERINFOPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// The Upgrade/Info pairs for Prosperity and LeaderShip follow one naming scheme. Each value is
    /// unique.
    /// </summary>
    public const string PLAYERINFOPANEL_UpgradeProsperityBtn = "UpgradeProsperityBtn";
    public const string PLAYERINFOPANEL_ProsperityInfoBtn = "ProsperityInfoBtn";
    public const string PLAYERINFOPANEL_UpgradeLeaderShipBtn = "UpgradeLeaderShipBtn";
    public const string PLAYERINFOPANEL_LeaderShipInfoBtn = "LeaderShipInfoBtn";
    /// <summary>
    /// EndsWith("PrestigeBtn") within this panel matches "GainOfficePrestigeBtn" and
    /// "OpenPrestigeBtn". "PrestigeUpgradeInfoBtn" ends in "InfoBtn" instead.
    /// </summary>
    public const string PLAYERINFOPANEL_OpenPrestigeBtn = "OpenPrestigeBtn";
    public const string PLAYERINFOPANEL_PrestigeUpgradeInfoBtn = "PrestigeUpgradeInfoBtn";
    public const string PLAYERINFOPANEL_SkillItem = "SkillItem";
    /// <summary>
    /// The skill values "SkillInfoBtn", "UpgradeSkillBtn", "ResetSkillBtn" and "BuySkillBookBtn"
    /// are unique to this panel. "SkillItem" is shared.
    /// </summary>
    public const string PLAYERINFOPANEL_SkillInfoBtn = "SkillInfoBtn";
    public const string PLAYERINFOPANEL_UpgradeSkillBtn = "UpgradeSkillBtn";
    public const string PLAYERINFOPANEL_ResetSkillBtn = "ResetSkillBtn";
    public const string PLAYERINFOPANEL_BuySkillBookBtn = "BuySkillBookBtn";
    /// <summary>
    /// "BuildingItem" is unique. HomePanel's "BuildingInfoEntry" is a separate string.
    /// </summary>
    public const string PLAYERINFOPANEL_BuildingItem = "BuildingItem";
    public const string PLAYERINFOPANEL_InfoBtn = "InfoBtn";
    public const string PLAYERINFOPANEL_UpgradeBuildingBtn = "UpgradeBuildingBtn";
    /// <summary>
    /// "CDBtn" is unique.
    /// </summary>
    public const string PLAYERINFOPANEL_CDBtn = "CDBtn";
    public const string PLAYERINFOPANEL_OpenBtn = "OpenBtn";
    public const string PLAYERINFOPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "AutoBuild" has no suffix.
    /// </summary>
    public const string PLAYERINFOPANEL_AutoBuild = "AutoBuild";
    public const string PLAYERINFOPANEL_BuyBtn = "BuyBtn";
    /// <summary>
    /// "PeakednessDataItem" is unique. It shares its "PeakednessData" prefix with the
    /// PeakednessDataTip prefab name, which is not a value here.
    /// </summary>
    public const string PLAYERINFOPANEL_PeakednessDataItem = "PeakednessDataItem";

    //PlayerPrestigePanel (Assets/AssetsForSGFile/UI/LuaUI/RoleInfo/PlayerPrestigePanel.prefab)
    public const string PLAYERPRESTIGEPANEL_GainPrestigeBtn = "GainPrestigeBtn";
    /// <summary>
    /// PlayerPrestigePanel's "GainPrestigeBtn" is a suffix of PlayerInfoPanel's
    /// "GainOfficePrestigeBtn"? No; the two only share "PrestigeBtn", so exact comparison is
    /// needed.
    /// </summary>
    public const string PLAYERPRESTIGEPANEL_ItemGrid = "ItemGrid";

    //PlayerUpgradeContentPanel (Assets/AssetsForSGFile/UI/LuaUI/RoleInfo/PlayerUpgradeContentPanel.prefab)
    public const string PLAYERUPGRADECONTENTPANEL_ClickBg = "ClickBg";
    #region Rank
    //RankPanel (Assets/AssetsForSGFile/UI/LuaUI/Rank/RankPanel.prefab)
    public const string RANKPANEL_TabItem = "TabItem";
    /// <summary>
    /// RankPanel's three values are all shared: TabItem with SelectServerPanel, RankItem with the
    /// Activity rank panels, and NextBtn widely.
    /// </summary>
    public const string RANKPANEL_RankItem = "RankItem";
    /// <summary>
    /// "NextBtn" again; RankPanel offers no unique value.
    /// </summary>
    public const string RANKPANEL_NextBtn = "NextBtn";
    #endregion
    #region Shop
    //ShopGoodsBuyPanel (Assets/AssetsForSGFile/UI/LuaUI/Shop/ShopGoodsBuyPanel.prefab)
    public const string SHOPGOODSBUYPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// ShopGoodsBuyPanel and ShopPanel share ItemGrid and BuyBtn.
    /// </summary>
    public const string SHOPGOODSBUYPANEL_ItemGrid = "ItemGrid";
    public const string SHOPGOODSBUYPANEL_BuyBtn = "BuyBtn";

    //ShopPanel (Assets/AssetsForSGFile/UI/LuaUI/Shop/ShopPanel.prefab)
    public const string SHOPPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// Same two strings as ShopGoodsBuyPanel minus its close button.
    /// </summary>
    public const string SHOPPANEL_BuyBtn = "BuyBtn";
    #endregion
    #region Treasure
    //TimeAwardPanel (Assets/AssetsForSGFile/UI/LuaUI/Treasure/TimeAwardPanel.prefab)
    public const string TIMEAWARDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// TimeAwardPanel's four values are all shared with other panels.
    /// </summary>
    public const string TIMEAWARDPANEL_ItemGrid = "ItemGrid";
    public const string TIMEAWARDPANEL_GainBtn = "GainBtn";
    /// <summary>
    /// "SureBtn" here is the same string used by many confirm dialogs.
    /// </summary>
    public const string TIMEAWARDPANEL_SureBtn = "SureBtn";

    //TreasurePanel (Assets/AssetsForSGFile/UI/LuaUI/Treasure/TreasurePanel.prefab)
    public const string TREASUREPANEL_TreasureBox = "TreasureBox";
    /// <summary>
    /// TreasurePanel has ten distinct values. "TreasureBox" and "BtnPanel" are elements rather than
    /// buttons.
    /// </summary>
    public const string TREASUREPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// "BtnPanel" starts with "Btn" instead of ending with it. EndsWith("Btn") tests miss it.
    /// </summary>
    public const string TREASUREPANEL_BtnPanel = "BtnPanel";
    public const string TREASUREPANEL_BuyTimeBtn = "BuyTimeBtn";
    /// <summary>
    /// "FreeBtn" is also DrawEquipPanel's value.
    /// </summary>
    public const string TREASUREPANEL_FreeBtn = "FreeBtn";
    /// <summary>
    /// "NineTimeBtn" and "NineTimeConfirmAwardBtn" both start with "NineTime". StartsWith picks up
    /// both.
    /// </summary>
    public const string TREASUREPANEL_NineTimeBtn = "NineTimeBtn";
    public const string TREASUREPANEL_AwardPanel = "AwardPanel";
    public const string TREASUREPANEL_ConfirmAwardBtn = "ConfirmAwardBtn";
    /// <summary>
    /// "NineTimeConfirmAwardBtn" ends with "ConfirmAwardBtn", the value shared by three panels.
    /// EndsWith("ConfirmAwardBtn") therefore catches four constants.
    /// </summary>
    public const string TREASUREPANEL_NineTimeConfirmAwardBtn = "NineTimeConfirmAwardBtn";
    #endregion
    #region Troops
    //TroopDetailsPanel (Assets/AssetsForSGFile/UI/LuaUI/Troop/TroopDetailsPanel.prefab)
    public const string TROOPDETAILSPANEL_CancelBtn = "CancelBtn";

    //TroopPanel (Assets/AssetsForSGFile/UI/LuaUI/Troop/TroopPanel.prefab)
    public const string TROOPPANEL_EquipBtn = "EquipBtn";
    /// <summary>
    /// TroopPanel holds nineteen distinct values. Its first twelve, from EquipBtn to JoinBtn, are
    /// repeated by TroopSet in the same order.
    /// </summary>
    public const string TROOPPANEL_UseFormBtn = "UseFormBtn";
    public const string TROOPPANEL_MaxPowerBtn = "MaxPowerBtn";
    /// <summary>
    /// "MaxPowerBtn" and "MaxDeadWeightBtn" both start with "Max". StartsWith("Max") matches the
    /// pair in TroopPanel and in TroopSet.
    /// </summary>
    public const string TROOPPANEL_MaxDeadWeightBtn = "MaxDeadWeightBtn";
    public const string TROOPPANEL_MainCityFormBtn = "MainCityFormBtn";
    /// <summary>
    /// "BattleBtn" is unique to the troop panels. "BattleIcon" in the General panels starts with
    /// "Battle" but is a different value.
    /// </summary>
    public const string TROOPPANEL_BattleBtn = "BattleBtn";
    public const string TROOPPANEL_MopUpBtn = "MopUpBtn";
    /// <summary>
    /// "TemplateFormBtn", "ColiseumFormBtn", "MainCityFormBtn" and "UseFormBtn" all end with
    /// "FormBtn". EndsWith("FormBtn") matches four values here, plus "OutFormBtn" and "OnFormBtn"
    /// in TroopSoldierSelectPanel.
    /// </summary>
    public const string TROOPPANEL_TemplateFormBtn = "TemplateFormBtn";
    public const string TROOPPANEL_ColiseumFormBtn = "ColiseumFormBtn";
    public const string TROOPPANEL_EscortBtn = "EscortBtn";
    public const string TROOPPANEL_ChangeBtn = "ChangeBtn";
    /// <summary>
    /// "JoinBtn" closes the block that TroopSet repeats. Everything after it exists only in
    /// TroopPanel.
    /// </summary>
    public const string TROOPPANEL_JoinBtn = "JoinBtn";
    public const string TROOPPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// "ComeBackBtn" is also used by CapitalStationListPanel and CityStationPanel.
    /// </summary>
    public const string TROOPPANEL_ComeBackBtn = "ComeBackBtn";
    public const string TROOPPANEL_SpeedUpBtn = "SpeedUpBtn";
    /// <summary>
    /// The four repair values pair "All" with "Sycee" or "Gold". EndsWith("SyceeRepairBtn") matches
    /// "AllSyceeRepairBtn" and "SyceeRepairBtn"; the Gold pair behaves the same way.
    /// </summary>
    public const string TROOPPANEL_AllSyceeRepairBtn = "AllSyceeRepairBtn";
    public const string TROOPPANEL_AllGoldRepairBtn = "AllGoldRepairBtn";
    public const string TROOPPANEL_SyceeRepairBtn = "SyceeRepairBtn";
    /// <summary>
    /// "GoldRepairBtn" is a suffix of "AllGoldRepairBtn" two lines up. Only exact equality
    /// separates them.
    /// </summary>
    public const string TROOPPANEL_GoldRepairBtn = "GoldRepairBtn";

    //TroopSet (Assets/AssetsForSGFile/UI/LuaUI/Troop/TroopSet.prefab)
    public const string TROOPSET_EquipBtn = "EquipBtn";
    /// <summary>
    /// TroopSet's twelve values equal TroopPanel's first twelve, name for name. A handler matching
    /// on value cannot tell the two prefabs apart.
    /// </summary>
    public const string TROOPSET_UseFormBtn = "UseFormBtn";
    public const string TROOPSET_MaxPowerBtn = "MaxPowerBtn";
    public const string TROOPSET_MaxDeadWeightBtn = "MaxDeadWeightBtn";
    public const string TROOPSET_MainCityFormBtn = "MainCityFormBtn";
    /// <summary>
    /// Same string as TROOPPANEL_BattleBtn. Renaming one copy breaks that equality.
    /// </summary>
    public const string TROOPSET_BattleBtn = "BattleBtn";
    public const string TROOPSET_MopUpBtn = "MopUpBtn";
    public const string TROOPSET_TemplateFormBtn = "TemplateFormBtn";
    public const string TROOPSET_ColiseumFormBtn = "ColiseumFormBtn";
    public const string TROOPSET_EscortBtn = "EscortBtn";
    public const string TROOPSET_ChangeBtn = "ChangeBtn";
    /// <summary>
    /// TroopSet ends here, at the same point as the shared block in TroopPanel.
    /// </summary>
    public const string TROOPSET_JoinBtn = "JoinBtn";

    //TroopSoldierSelectPanel (Assets/AssetsForSGFile/UI/LuaUI/Troop/TroopSoldierSelectPanel.prefab)
    public const string TROOPSOLDIERSELECTPANEL_SoldierItem = "SoldierItem";
    /// <summary>
    /// TroopSoldierSelectPanel's seven values are distinct. "OutFormBtn" and "OnFormBtn" differ
    /// only in their first word.
    /// </summary>
    public const string TROOPSOLDIERSELECTPANEL_OutFormBtn = "OutFormBtn";
    public const string TROOPSOLDIERSELECTPANEL_SureBtn = "SureBtn";
    /// <summary>
    /// "Icon", "NationIcon" and "SkillItem" repeat values from the General panels.
    /// </summary>
    public const string TROOPSOLDIERSELECTPANEL_Icon = "Icon";
    public const string TROOPSOLDIERSELECTPANEL_NationIcon = "NationIcon";
    public const string TROOPSOLDIERSELECTPANEL_SkillItem = "SkillItem";
    /// <summary>
    /// "OnFormBtn" is the shortest "...FormBtn" value in the class. It is a suffix of none of the
    /// others.
    /// </summary>
    public const string TROOPSOLDIERSELECTPANEL_OnFormBtn = "OnFormBtn";
    /// <summary>
    /// The soldier select panel closes with "CloseBtn".
    /// </summary>
    public const string TROOPSOLDIERSELECTPANEL_CloseBtn = "CloseBtn";
    #endregion
    #region Vip
    //FirstChargePanel (Assets/AssetsForSGFile/UI/LuaUI/Vip/FirstChargePanel.prefab)
    public const string FIRSTCHARGEPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// FirstChargePanel's values are all shared. "ChargeBtn" matches ActivityPanel and GiftItem
    /// exactly.
    /// </summary>
    public const string FIRSTCHARGEPANEL_ItemGrid = "ItemGrid";
    public const string FIRSTCHARGEPANEL_ChargeBtn = "ChargeBtn";
    /// <summary>
    /// "GainBtn" recurs under many reward panels.
    /// </summary>
    public const string FIRSTCHARGEPANEL_GainBtn = "GainBtn";

    //VIPPanel (Assets/AssetsForSGFile/UI/LuaUI/Vip/VIPPanel.prefab)
    public const string VIPPANEL_RechargeBtn = "RechargeBtn";
    /// <summary>
    /// "LeftBtn" and "RightBtn" are also EquipPanel's values. "RechargeBtn" is shared with
    /// CommonOperationPromptPanel.
    /// </summary>
    public const string VIPPANEL_LeftBtn = "LeftBtn";
    public const string VIPPANEL_RightBtn = "RightBtn";
    public const string VIPPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// VIPPanel's five values are distinct, and every one of them appears in another panel too.
    /// </summary>
    public const string VIPPANEL_BuyBtn = "BuyBtn";
    #endregion
    #region WareHouse
    //WarehouseReservePanel (Assets/AssetsForSGFile/UI/LuaUI/WareHouse/WarehouseReservePanel.prefab)
    public const string WAREHOUSERESERVEPANEL_ItemGrid = "ItemGrid";
    /// <summary>
    /// WarehouseReservePanel shares all three of its values with other panels. HomePanel's
    /// "WarehouseReserveEntry" is a different string.
    /// </summary>
    public const string WAREHOUSERESERVEPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// "AddBtn" matches EquipImprovePanel and LegionTechPanel.
    /// </summary>
    public const string WAREHOUSERESERVEPANEL_AddBtn = "AddBtn";
    #endregion
    //BeRobbedPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldCity/BeRobbedPanel.prefab)
    public const string BEROBBEDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// BeRobbedPanel's "SetFormBtn" is unique. It ends with "FormBtn", like the troop form buttons.
    /// </summary>
    public const string BEROBBEDPANEL_InfoBtn = "InfoBtn";
    /// <summary>
    /// "SetFormBtn" and EscortPanel's "SetHelpBtn" both start with "Set". A prefix match reaches
    /// both.
    /// </summary>
    public const string BEROBBEDPANEL_SetFormBtn = "SetFormBtn";

    //CapitalAttackedPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldCity/CapitalAttackedPanel.prefab)
    public const string CAPITALATTACKEDPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "GoToStation" has no "Btn" suffix and starts with "GoTo", like "GoToBtn" and "GoToMarkBtn".
    /// </summary>
    public const string CAPITALATTACKEDPANEL_NextBtn = "NextBtn";
    /// <summary>
    /// CapitalAttackedPanel's only unique value is "GoToStation".
    /// </summary>
    public const string CAPITALATTACKEDPANEL_GoToStation = "GoToStation";

    //CapitalAttackListPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldCity/CapitalAttackListPanel.prefab)
    public const string CAPITALATTACKLISTPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// CapitalAttackListPanel has two plain and two "Player" forms of check and attack.
    /// "CheckPlayerBtn" starts with "Check" but does not equal "CheckBtn".
    /// </summary>
    public const string CAPITALATTACKLISTPANEL_CheckBtn = "CheckBtn";
    public const string CAPITALATTACKLISTPANEL_AttackBtn = "AttackBtn";
    public const string CAPITALATTACKLISTPANEL_CheckPlayerBtn = "CheckPlayerBtn";
    /// <summary>
    /// "AttackPlayerBtn" and "AttackBtn" both start with "Attack". StartsWith("Attack") matches
    /// both here and the shared "AttackBtn" elsewhere.
    /// </summary>
    public const string CAPITALATTACKLISTPANEL_AttackPlayerBtn = "AttackPlayerBtn";

    //CapitalPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldCity/CapitalPanel.prefab)
    public const string CAPITALPANEL_NextBtn = "NextBtn";
    /// <summary>
    /// "ExplainBtn" is a suffix of MissionPanel's "WeeklyExplainBtn".
    /// </summary>
    public const string CAPITALPANEL_ExplainBtn = "ExplainBtn";
    public const string CAPITALPANEL_CapitalWarBtn = "CapitalWarBtn";
    public const string CAPITALPANEL_AttackBtn = "AttackBtn";
    /// <summary>
    /// CapitalPanel shares "CapitalWarBtn" with HomePanel and "StationBtn" with several city
    /// panels.
    /// </summary>
    public const string CAPITALPANEL_StationBtn = "StationBtn";

    //CapitalStationListPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldCity/CapitalStationListPanel.prefab)
    public const string CAPITALSTATIONLISTPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// CapitalStationListPanel has ten distinct values. "UpBtn" and "DownBtn" form a pair unique to
    /// it.
    /// </summary>
    public const string CAPITALSTATIONLISTPANEL_ComeBackBtn = "ComeBackBtn";
    /// <summary>
    /// "StandByBtn" is also CityStationPanel's value.
    /// </summary>
    public const string CAPITALSTATIONLISTPANEL_StandByBtn = "StandByBtn";
    public const string CAPITALSTATIONLISTPANEL_StationBtn = "StationBtn";
    /// <summary>
    /// "UpBtn" is a suffix of "SpeedUpBtn", "GiveUpBtn" and "UpgradeSpeedUpBtn". Only equality
    /// matches this two-letter-plus-Btn value alone.
    /// </summary>
    public const string CAPITALSTATIONLISTPANEL_UpBtn = "UpBtn";
    public const string CAPITALSTATIONLISTPANEL_DownBtn = "DownBtn";
    public const string CAPITALSTATIONLISTPANEL_NextBtn = "NextBtn";
    /// <summary>
    /// "AdjustOrderBtn" is unique.
    /// </summary>
    public const string CAPITALSTATIONLISTPANEL_AdjustOrderBtn = "AdjustOrderBtn";
    /// <summary>
    /// "MemberStationBtn" ends with "StationBtn". EndsWith("StationBtn") matches it together with
    /// every plain "StationBtn".
    /// </summary>
    public const string CAPITALSTATIONLISTPANEL_MemberStationBtn = "MemberStationBtn";
    /// <summary>
    /// The station list closes with the shared "ConfirmBtn".
    /// </summary>
    public const string CAPITALSTATIONLISTPANEL_ConfirmBtn = "ConfirmBtn";

    //CityStationPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldCity/CityStationPanel.prefab)
    public const string CITYSTATIONPANEL_StationItem = "StationItem";
    /// <summary>
    /// CityStationPanel shares ComeBackBtn, StationBtn and StandByBtn with CapitalStationListPanel.
    /// "StationItem" is unique to it.
    /// </summary>
    public const string CITYSTATIONPANEL_ComeBackBtn = "ComeBackBtn";
    public const string CITYSTATIONPANEL_StationBtn = "StationBtn";
    public const string CITYSTATIONPANEL_StandByBtn = "StandByBtn";
    /// <summary>
    /// CityStationPanel closes with the shared "CloseBtn".
    /// </summary>
    public const string CITYSTATIONPANEL_CloseBtn = "CloseBtn";

    //MarkInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldMine/MarkInfoPanel.prefab)
    public const string MARKINFOPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// "BackBtn" is a suffix of "ComeBackBtn". EndsWith("BackBtn") reaches both, while equality
    /// picks only this value.
    /// </summary>
    public const string MARKINFOPANEL_BackBtn = "BackBtn";
    /// <summary>
    /// MarkInfoPanel shares "MarkBtn" with HomePanel, CommonPlayerInfoPanel and MineInfoPanel.
    /// </summary>
    public const string MARKINFOPANEL_MarkBtn = "MarkBtn";

    //MineInfoPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldMine/MineInfoPanel.prefab)
    public const string MINEINFOPANEL_CloseBtn = "CloseBtn";
    /// <summary>
    /// MineInfoPanel's four values all appear in other panels too.
    /// </summary>
    public const string MINEINFOPANEL_MarkBtn = "MarkBtn";
    public const string MINEINFOPANEL_CheckBtn = "CheckBtn";
    /// <summary>
    /// "AttackBtn" again. MineInfoPanel carries no unique string.
    /// </summary>
    public const string MINEINFOPANEL_AttackBtn = "AttackBtn";

    //WorldPanel (Assets/AssetsForSGFile/UI/LuaUI/World/WorldPanel.prefab)
    public const string WORLDPANEL_DirectionIndicator = "DirectionIndicator";
    /// <summary>
    /// WorldPanel's values are pairwise distinct. "SmallMapSwitchButton" and "DetailsButton" use
    /// the "Button" suffix, unlike most World panels.
    /// </summary>
    public const string WORLDPANEL_SmallMapSwitchButton = "SmallMapSwitchButton";
    public const string WORLDPANEL_DetailsButton = "DetailsButton";
    /// <summary>
    /// "Battler" is a prefix of the twenty-three "Battler_" values that follow.
    /// StartsWith("Battler") matches twenty-four constants, and equality matches just this one.
    /// </summary>
    public const string WORLDPANEL_Battler = "Battler";
    /// <summary>
    /// The digits after "Battler_" in each value repeat those in the identifier exactly. The value
    /// can be built as "Battler_" plus the digit string, e.g. "Battler_" + "12011".
    /// </summary>
    public const string WORLDPANEL_Battler_12011 = "Battler_12011";
    public const string WORLDPANEL_Battler_13011 = "Battler_13011";
    public const string WORLDPANEL_Battler_14011 = "Battler_14011";
    public const string WORLDPANEL_Battler_15011 = "Battler_15011";
    /// <summary>
    /// "Battler_110011" shares its first nine characters, "Battler_1", with every other suffixed
    /// value here. Digit strings of different length mean ordinal sorting is not numeric, e.g.
    /// "Battler_110011" sorts before "Battler_11021".
    /// </summary>
    public const string WORLDPANEL_Battler_110011 = "Battler_110011";
    /// <summary>
    /// StartsWith("Battler_11") matches this value and the four six-digit ones: 110011, 110021,
    /// 110031 and 110041. It also matches 11031 and 11041, seven in all.
    /// </summary>
    public const string WORLDPANEL_Battler_11021 = "Battler_11021";
    public const string WORLDPANEL_Battler_12021 = "Battler_12021";
    public const string WORLDPANEL_Battler_13021 = "Battler_13021";
    public const string WORLDPANEL_Battler_14021 = "Battler_14021";
    public const string WORLDPANEL_Battler_15021 = "Battler_15021";
    /// <summary>
    /// Each "Battler_" constant differs from its neighbours in one or two digits, so a mistyped
    /// digit silently names another entry or none at all.
    /// </summary>
    public const string WORLDPANEL_Battler_110021 = "Battler_110021";
    public const string WORLDPANEL_Battler_11031 = "Battler_11031";
    public const string WORLDPANEL_Battler_12031 = "Battler_12031";
    public const string WORLDPANEL_Battler_13031 = "Battler_13031";
    public const string WORLDPANEL_Battler_14031 = "Battler_14031";
    public const string WORLDPANEL_Battler_15031 = "Battler_15031";
    /// <summary>
    /// The third series of six values ends here. The pattern of five-digit then six-digit suffixes
    /// repeats in each series.
    /// </summary>
    public const string WORLDPANEL_Battler_110031 = "Battler_110031";
    public const string WORLDPANEL_Battler_11041 = "Battler_11041";
    public const string WORLDPANEL_Battler_12041 = "Battler_12041";
    public const string WORLDPANEL_Battler_13041 = "Battler_13041";
    public const string WORLDPANEL_Battler_14041 = "Battler_14041";
    public const string WORLDPANEL_Battler_15041 = "Battler_15041";
    /// <summary>
    /// Last of the twenty-three suffixed "Battler_" values.
    /// </summary>
    public const string WORLDPANEL_Battler_110041 = "Battler_110041";
    /// <summary>
    /// From here WorldPanel's values return to plain names. "Anime", "Place" and "Building" carry
    /// no suffix.
    /// </summary>
    public const string WORLDPANEL_Anime = "Anime";
    /// <summary>
    /// "ImperialAwardItem" is unique. It ends in "Item" like the many "...Item" values.
    /// </summary>
    public const string WORLDPANEL_ImperialAwardItem = "ImperialAwardItem";
    public const string WORLDPANEL_Place = "Place";
    /// <summary>
    /// "RuinFlag" is unique in the class.
    /// </summary>
    public const string WORLDPANEL_RuinFlag = "RuinFlag";
    /// <summary>
    /// "StatusBtn" is the only "Btn"-suffixed value in the last part of WorldPanel.
    /// </summary>
    public const string WORLDPANEL_StatusBtn = "StatusBtn";
    /// <summary>
    /// "Building" is a prefix of "BuildingItem" and "BuildingInfoEntry". Exact equality selects
    /// only this constant, the last in the class.
    /// </summary>
    public const string WORLDPANEL_Building = "Building";
}
