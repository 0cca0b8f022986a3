// Stand-in for the game's first scene as Unity loads it: a "Canvas" (Canvas, CanvasScaler, GraphicRaycaster; the game
// finds it by that name) holding "UIRoot" with the view roots, an "EventSystem", and an object "SGGame" carrying the
// game's SGGame component (found by name in the game assembly, as the engine would), its serialized fields filled with
// blank placeholders before Awake.
// Also what the built asset bundles would hold: the bundle list (SGABNames), the clickable children of each
// prefab (SGCatcherNames), added to the engine's placeholder prefabs where the prefab holds them (on its root, or on
// the object of that name inside it, e.g. a list item's button), how many elements the prefabs' lists hold, and the
// buttons whose On Click the prefabs set to a method of their component, and the fields their inspector sets.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class Scene
    {
        public const string GameAssemblyName = "SG";
        public const string RootName = "UIRoot";
        public const string CanvasName = "Canvas";
        public const string GameObjectName = "SGGame";

        // The full-screen children of UIRoot that the game's VisualService looks up.
        public static readonly string[] ViewRoots = { "WorldRoot", "ContentRoot", "ContentUpRoot", "PopRoot", "GuideRoot", "InfoRoot" };

        private static Assembly sGame;
        private static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();

        // The game assembly (SG), loaded by name.
        public static Assembly GameAssembly
        {
            get
            {
                if (sGame == null)
                {
                    sGame = Assembly.Load(new AssemblyName(GameAssemblyName));
                }
                return sGame;
            }
        }

        // A type of the game assembly by its simple name (null when there is none).
        public static Type GameType(string name)
        {
            Type t;
            if (sTypes.TryGetValue(name, out t))
            {
                return t;
            }
            Type[] types;
            try
            {
                types = GameAssembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type c in types)
            {
                if (c != null && c.Name == name && !c.IsNested)
                {
                    t = c;
                    break;
                }
            }
            sTypes[name] = t;
            return t;
        }

        // Registers the scene as scene 0 and the asset hooks, builds it and returns UIRoot. SGGame's Awake runs here.
        public static GameObject Build()
        {
            SceneManager.SetSceneBuilder(0, "Main", delegate { BuildObjects(); });
            Resources.PrefabFiller = AddCatchers;
            Resources.ChildFiller = go => { NameTemplate(go); NameItemChild(go); AddFirstChild(go); AddSubclass(go); AddItemCatcher(go); SizeScreenWide(go); Stretch(go); AddBattlerPoint(go); LinkItemOnClick(go); AddNestedCatchers(go); };
            Resources.PrefabListLength = ListLength;
            Resources.PrefabObjectName = ObjectName;
            Resources.PrefabLinker = go => { LinkOnClicks(go); SetFields(go); };
            AssetBundleManifest.BundleNames = BundleNames();
            GameObject root = BuildObjects();
            SceneManager.SetActiveLoaded(0);
            return root;
        }

        private static GameObject BuildObjects()
        {
            GameObject canvasRoot = new GameObject(CanvasName);
            Canvas canvas = canvasRoot.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            CanvasScaler scaler = canvasRoot.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = new Vector2(Screen.width, Screen.height);
            canvasRoot.AddComponent<GraphicRaycaster>();
            RectTransform rt = (RectTransform)canvasRoot.transform;
            rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            GameObject uiRoot = FullScreenChild(canvasRoot, RootName);

            foreach (string name in ViewRoots)
            {
                FullScreenChild(uiRoot, name);
            }

            GameObject es = new GameObject("EventSystem");
            es.AddComponent<EventSystem>();
            es.AddComponent<StandaloneInputModule>();

            Type gameType = GameType(GameObjectName);
            if (gameType == null)
            {
                Debug.LogError("Player: no class " + GameObjectName + " in assembly " + GameAssemblyName);
                return uiRoot;
            }
            GameObject game = new GameObject(GameObjectName);
            game.SetActive(false);
            Component component = game.AddComponent(gameType);
            FillFields(component, uiRoot);
            game.SetActive(true);
            return uiRoot;
        }

        private static GameObject FullScreenChild(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            RectTransform crt = (RectTransform)child.transform;
            crt.anchorMin = Vector2.zero;
            crt.anchorMax = Vector2.one;
            crt.sizeDelta = Vector2.zero;
            crt.anchoredPosition = Vector2.zero;
            return child;
        }

        // Fills the serialized fields left empty: the canvas parts from Canvas, other components on blank children of
        // UIRoot (inactive), GameObjects with blank placeholder prefabs named after the field, other assets blank.
        private static void FillFields(Component component, GameObject uiRoot)
        {
            for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)))
                    {
                        continue;
                    }
                    if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || (UnityEngine.Object)f.GetValue(component) != null)
                    {
                        continue;
                    }
                    f.SetValue(component, Placeholder(f, uiRoot));
                }
            }
        }

        private static string Capitalized(string name)
        {
            return name.Length == 0 ? name : char.ToUpperInvariant(name[0]) + name.Substring(1);
        }

        private static UnityEngine.Object Placeholder(FieldInfo f, GameObject uiRoot)
        {
            Type type = f.FieldType;
            if (type == typeof(GameObject))
            {
                return Resources.Load<GameObject>(Capitalized(f.Name));
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                Component existing = uiRoot.transform.parent.GetComponent(type);
                if (existing != null)
                {
                    return existing;
                }
                GameObject child = new GameObject(f.Name);
                child.SetActive(false);
                child.transform.SetParent(uiRoot.transform, false);
                return child.AddComponent(type);
            }
            return Resources.Load(Capitalized(f.Name), type);
        }

        // The bundles the build holds: the game's generated table SGABNames.ABNames.
        private static IList<string> BundleNames()
        {
            Type names = GameType("SGABNames");
            PropertyInfo p = names == null ? null : names.GetProperty("ABNames", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            IList<string> list = p == null ? null : p.GetValue(null) as IList<string>;
            return list ?? new List<string>();
        }

        // Adds to a placeholder prefab named N the children its views listen to: one per SGCatcherNames constant
        // N.ToUpper() + "_...", named by the constant's value and carrying the game's UIEventCatcher.
        private static void AddCatchers(GameObject prefab)
        {
            Type names = GameType("SGCatcherNames");
            Type catcher = GameType("UIEventCatcher");
            if (names == null || catcher == null)
            {
                return;
            }
            string prefix = prefab.name.ToUpperInvariant() + "_";
            foreach (FieldInfo f in names.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral || f.FieldType != typeof(string) || !f.Name.StartsWith(prefix, StringComparison.Ordinal)
                    || Array.IndexOf(sPanelCatchers, f.Name) >= 0)
                {
                    continue;
                }
                string childName = (string)f.GetRawConstantValue();
                GameObject target = childName == prefab.name ? prefab : Child(prefab, childName);
                Type own = CatcherNamed(childName, catcher);
                if (!HasComponent(target, catcher) && (target != prefab || own == catcher))  // a root of a catcher class gets it as its component
                {
                    target.AddComponent(own);
                }
            }
        }

        // A placeholder made inside a prefab (e.g. FriendItem's addFriendBtn in a row cloned from FRIEND's list) named
        // as a catcher of a prefab it sits in carries the catcher itself, so that the element the view gets is the
        // one its item filled with data.
        private static void AddItemCatcher(GameObject go)
        {
            Type catcher = GameType("UIEventCatcher");
            List<string> constants;
            if (catcher == null || !CatchersByName().TryGetValue(go.name, out constants) || HasComponent(go, catcher))
            {
                return;
            }
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                string prefix = t.name.Replace("(Clone)", "").ToUpperInvariant() + "_";
                string named;
                prefix = sCatcherPrefixes.TryGetValue(prefix, out named) ? named : prefix;
                if (constants.Exists(c => c.StartsWith(prefix, StringComparison.Ordinal)))
                {
                    go.AddComponent(CatcherNamed(go.name, catcher));
                    return;
                }
            }
        }

        // The catchers a prefab holds in a panel of its own, not on its root (sObjectNames places them).
        private static readonly string[] sPanelCatchers =
        {
            "COMMONPLAYERINFOPANEL_AttackBtn", "COMMONPLAYERINFOPANEL_StationBtn",  // in each CommonPlayerInfoBtnsPanel, shown as the player allows
        };

        // The prefabs whose catchers SGCatcherNames names under another prefix than their own name's.
        private static readonly Dictionary<string, string> sCatcherPrefixes = new Dictionary<string, string>
        {
            { "TROOPSETPANEL_", "TROOPSET_" },  // COLISEUM's TroopSetPanel: ColiseumView filters its MaxPowerBtn and ColiseumFormBtn
        };

        // The game's catcher class of that name where there is one (the form's FormPointVisual: one catcher, not a bare
        // one besides), else the plain UIEventCatcher.
        private static Type CatcherNamed(string name, Type catcher)
        {
            Type own = GameType(name);
            return own != null && catcher.IsAssignableFrom(own) ? own : catcher;
        }

        // BattlePanel's BattlerPanel.points: the i-th point stands for camp i / 7 at form index i % 7, as the prefab sets
        // each point's camp and index.
        private static void AddBattlerPoint(GameObject go)
        {
            Type point = GameType("BattlerPoint");
            int i;
            if (point == null || go.transform.parent == null || go.transform.parent.name != "BattlerPanel"
                || !go.name.StartsWith("Points", StringComparison.Ordinal) || !int.TryParse(go.name.Substring(6), out i))
            {
                return;
            }
            Component c = go.AddComponent(point);
            FieldInfo camp = point.GetField("camp", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo index = point.GetField("index", BindingFlags.Instance | BindingFlags.NonPublic);
            camp.SetValue(c, Enum.ToObject(camp.FieldType, i / 7));
            index.SetValue(c, Enum.ToObject(index.FieldType, i % 7));
        }

        private static Dictionary<string, List<string>> sCatchersByName;

        // SGCatcherNames' constant names by their value (the element's name).
        private static Dictionary<string, List<string>> CatchersByName()
        {
            if (sCatchersByName == null)
            {
                Dictionary<string, List<string>> map = new Dictionary<string, List<string>>();
                Type names = GameType("SGCatcherNames");
                FieldInfo[] fields = names == null ? new FieldInfo[0] : names.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo f in fields)
                {
                    if (f.IsLiteral && f.FieldType == typeof(string))
                    {
                        string value = (string)f.GetRawConstantValue();
                        if (!map.ContainsKey(value))
                        {
                            map[value] = new List<string>();
                        }
                        map[value].Add(f.Name);
                    }
                }
                sCatchersByName = map;
            }
            return sCatchersByName;
        }

        // The elements the prefabs' authors placed in their components' serialized lists, as many as the callers index
        // (component type name + "." + field name).
        private static readonly Dictionary<string, int> sListLengths = new Dictionary<string, int>
        {
            { "ChatPanel.panelList", 3 },                 // one per channel of CHAT_VIEW_TAB_CHANNEL_TYPE_LIST (WORLD,LEGION,PERSON)
            { "PlayerInfoPanel.tabContent", 4 },          // BindData: tabContent[0..3]
            { "ProduceBuildingPanel.tabContent", 3 },     // BindData: tabContent[0..2] (BARRACKS/MANUFACTURE/PARADE_GROUND_TAB_1..3)
            { "ShopPanel.tabContent", 1 },                // BindData: tabContent[0], shown for every tab (ShopViewData selects 0)
            { "MissionPanel.tabContent", 4 },             // BindData: tabContent[0..3]
            { "CreateRolePanel.genderList", 2 },          // Gender: MALE, FEMALE
            { "CreateRolePanel.spriteList", 2 },          // one per gender of genderList
            { "DailyLoginAwardItem.awardIconList", 3 },   // DailyLoginViewData: award indexes 0, 1, 2
            { "BattlerPanel.points", 14 },                // GetPoint(camp, index): Camp x FormIndex, 2 x 7
            { "TroopPanel.tabContent", 3 },               // BindData: tabContent[0..2] (form, tasks, repair)
            { "BattleWinContainer.starList", 3 },         // ShowTween: starList[0..starNum-1], a won fight's 1..3 stars
            { "MainCityPanel.bvpList", 17 },              // one building prefab per BuildingType (see sEnumListNames)
            { "HomePanel.queueItemList", 3 },             // the build queue's entries, one per HOME_ENTRY_QUEUE_TYPE_LIST type (see sObjectNames, sFieldValues)
            { "AcademePanel.panels", 2 },                 // BindAllActive(TabbarContentVD): the upgrade tab and the technology tab
            { "GeneralPromotePanel.contentList", 3 },     // BindData: contentList[0..2] (level, star, skill containers)
            { "HeadSettingsPanel.tabContent", 2 },        // BindData: tabContent[0] heads, [1] head pendants
            { "EquipPanel.equipItemList", 4 },            // BindData: one EquipItem per slot of an ARM$ model's equipTypes
            { "DrawEquipPanel.typeList", 2 },             // BindData/SelectBox: the equip boxes, TreasureBoxType's first two values
            { "DrawEquipPanel.boxList", 2 },              // one box panel per typeList entry
            { "DrawEquipPanel.scaleList", 2 },            // MoveBoxPanel: scaleList[i] for each box
            { "DrawEquipPanel.alphaList", 2 },            // MoveBoxPanel: alphaList[i] for each box
            { "DrawEquipPanel.posList", 2 },              // MoveBoxPanel: posList[i] for each box
            { "ShowAwardPanel.positionList", 9 },         // DoShowAward: positionList[box index], one per TREASURE box (nine)
            { "OverseasPanel.placeVisualProtos", 4 },     // BindData: one PlaceVisual proto per shown PlaceType (see sSubclassObjects)
            { "CapitalPanel.tabContent", 1 },             // BindData: tabContent[0], shown for every capital's tab (CapitalViewData selects 0)
            { "LegionWelfarePanel.tabContent", 3 },       // BindData: tabContent[0..2] (daily welfare, battle welfare, daily active)
            { "OSActivityPanel.boxBtnList", 1 },          // BindData: one box per LOGIN_GOAL_BOX mission (MIS$login_goal_box_1)
            { "OSActivityPanel.tabContent", 2 },          // BindData: tabContent[0]; OSACTIVITY_DAY_LIST's two tabs a day
            { "ActivityPanel.allPanelList", 1 },          // BindData: ACTIVITY's own panels, the invest plan's (ACT$invest_plan, see sObjectNames, sFieldValues)
            { "ActivitySoldierDialRewardItem.iconList", 3 },  // BindData: one icon per column of the dial (ACTIVITY_SOLDIER_DIAL_COLUMN_NUM)
        };

        private static int ListLength(Type component, string field)
        {
            int n;
            return sListLengths.TryGetValue(component.Name + "." + field, out n) ? n : 0;
        }

        // The objects the prefabs name otherwise than their fields (component type name + "." + field name).
        private static readonly Dictionary<string, string> sObjectNames = new Dictionary<string, string>
        {
            { "ProductionItem.produceCatcher", "ProduceBtn" },  // the row's button: the views filter ProduceBtn, its data is produceCatcher's
            { "HomePanel.showAcivityBtn", "OpenActBtn" },      // the activity column's show button (see sOnClicks)
            { "HomePanel.hideAcivityBtn", "CloseActBtn" },     // and its hide button
            { "HomePanel.moreBtn", "MoreEntry" },              // HomeView filters MoreEntry (shows the more entries) and ReduceEntry,
            { "HomePanel.reduceBtn", "ReduceEntry" },          // which HomePanel shows in its place
            { "HomePanel.qtBtn", "QuestTask" },                // HomeView filters QuestTask (the troops' quests), shown while there are
            { "HomePanel.assisterBtn", "AssisterEntry" },      // HomeView's AssisterEntry (HomeOPType.ASSISTER), shown while it is open
            { "HomePanel.city", "MainCity" },                  // HomeView's MainCity (to the world), shown in the city,
            { "HomePanel.world", "WorldEntry" },               // and WorldEntry (back to the city), shown in the world
            { "BuildingVisual.image", "Building" },            // a city building's picture: WorldView takes a click on "Building..." with its BuildingViewData
            { "ImperialAwardItem.iconCatcher", "ImperialAwardItem" },  // WorldView filters ImperialAwardItem, its data the award's
            { "HomePanel.queueItemList0", "BarrackEntry" },    // the build queue's entries: HomeView hands their clicks to HomeOperate
            { "HomePanel.queueItemList1", "BuildingInfoEntry" },
            { "HomePanel.queueItemList2", "AcademeEntry" },
            { "ChatFace.face", "ChatFace" },                   // ChatView filters a face row's ChatFace, its data the face's (ChatFace.BindData)
            { "LegionFuncItem.openBtnCatcher", "OpentBtn" },   // LegionView filters a function row's OpentBtn (the prefab's spelling)
            { "PlayerSkillItem.infoBtnCatcher", "SkillInfoBtn" },  // PLAYER_INFO's skill row: PlayerInfoView filters SkillInfoBtn (ROLE_SKILL)
            { "PlayerBuildingItem.upgradeBtnCatcher", "UpgradeBuildingBtn" },  // PlayerInfoView filters UpgradeBuildingBtn
            { "PlayerBuildingItem.cdBtnCatcher", "CDBtn" },                    // and CDBtn (a building row's speed-up)
            { "AcademeTechnologyItemPanel.infoBtn", "InfoButton" },            // AcademeView filters InfoButton,
            { "AcademeTechnologyItemPanel.upgradeBtn", "UpgradeButton" },      // UpgradeButton,
            { "AcademeTechnologyItemPanel.stopBtn", "StopButton" },            // StopButton
            { "AcademeTechnologyItemPanel.quickBtn", "QuickButton" },          // and QuickButton (a science row's speed-up)
            { "BuildingUpgradeContainer.upgradePanel", "BuildingUpgradePanel" },  // the prefab BuildingUpgradeView's catchers sit in (BUILDINGUPGRADEPANEL_)
            { "BuildingSingleUpgradeCon.speedUpBtn", "UpgradeSpeedUpBtn" },    // the views filter UpgradeSpeedUpBtn (a running upgrade's speed-up)
            { "ProducerTaskItem.speedUpCatcher", "SpeedUpBtn" },  // a production's row: BarracksView, ManufactureView, ParadeGroundView filter SpeedUpBtn (SPEED_UP)
            { "ProducerTaskItem.cancelCatcher", "CancelBtn" },    // and CancelBtn, its data the task's
            { "PlayerPrestigeLevelPanel.btn", "GainPrestigeBtn" },  // PlayerPrestigeView filters GainPrestigeBtn, its data the item's
            { "ShopGoodsItem.iconCatcher", "ItemGrid" },       // ShopView filters ItemGrid (opens COMMON_TIPS), its data the goods'
            { "CommonGoodsItem.grid", "Icon" },                // PackagesView and EquipStorageView filter Icon, its data the goods row's
            { "MainMissionItem.gotoBtn", "MainMissionGotoBtn" },          // MissionView filters MainMissionGotoBtn (the row's go-to)
            { "DailyMissionItem.dailyGotoBtn", "DaliyGotoBtn" },          // MissionView filters DaliyGotoBtn (the prefab's spelling)
            { "DailyMissionContainer.tipBtn", "DailyRewardTipBtn" },      // MissionView filters DailyRewardTipBtn: opens DAILY_PRO_MISSION_AWARD
            { "DailyMissionContainer.rewardBtn", "DailyProRewardBtn" },   // MissionView filters DailyProRewardBtn: the activeness award
            { "ShowAwardPanel.confirmBtn", "ConfirmAwardBtn" }, // TreasureView filters ConfirmAwardBtn, shown once a hunt's award has moved in
            { "AssistantMenuItem.link", "LinkText" },           // AssistantView filters LinkText, its data the menu's link
            { "ActivityPanel.periodRankPanel", "ActivityPeriodRankPanel" },  // the period rank tab's prefab (its catchers ACTIVITYPERIODRANKPANEL_)
            { "ActivityPeriodRankPanel.btnText", "PopRankBtn/BtnText" },     // its PopRankBtn (ActivityPeriodView opens ACTIVITY_POP_RANK), the text on it
            { "OSActivityDayItem.day", "DayImg" },  // a day's picture, not a second Day catcher
            { "OSActivityAwardItem.rewardBtn", "OSARewardBtn" },  // OSActivityView filters a row's OSARewardBtn (its reward) and GoToBtn, their data the row's
            { "OSActivityAwardItem.gotoBtn", "GoToBtn" },
            { "CampaignRewardPanel.rewardBtn", "RewardButton" },  // CampaignRewardView filters RewardButton: the chapter box's gain, greyed while it can't be
            { "CampaignMapPanel.buyBtn", "BuyButton" },  // CampaignMapView filters BuyButton (an equip campaign's challenge times)
            { "CampaignMapChallengePanel.handUpBtn", "HangUpButton" },  // CampaignMapChallengeView filters HangUpButton, hidden in a legion campaign
            { "OSRankPanel.specialTab", "SpecialsTab" },  // the prefab's spelling: OSRankView filters SpecialsTab, its data the tab's index
            { "GeneralPromotePanel.tabbar", "NewTabbarPanel" },  // the prefab's spelling: GeneralPromoteView filters NewTabbarPanel's tabs
            { "OverseasPanel.placeVisualProtos0", "MinePlaceVisual" },     // the map's place protos, each carrying its PlaceVisual subclass
            { "OverseasPanel.placeVisualProtos1", "CityPlaceVisual" },
            { "OverseasPanel.placeVisualProtos2", "CapitalPlaceVisual" },
            { "OverseasPanel.placeVisualProtos3", "OrnamentalPlaceVisual" },
            { "OverseasPanel.bgPanel", "Content/OverseasBGPanel" },  // the map's ground in its content, carrying OverseasBGPanel (its tap: OnClickBG)
            { "CapitalInfoItem.operaitonBtn", "OperationBtn" },  // CAPITAL_WAR's row: CapitalWarView filters OperationBtn and CityItem (the row's icon), their data the row's
            { "CapitalInfoItem.icon", "CityItem" },
            { "EscortCarPanel.car", "EscortCarPanel" },        // EscortView filters EscortCarPanel (opens ESCORT_ROB), its data the car row's
            { "CommonShopGoodsItem.operationBtn1Catcher", "Operation1Btn" },  // MoreGoodsUsedView and SpeedUpView filter Operation1Btn (buy and use)
            { "TroopSetPanel.coliseumBtn", "ColiseumFormBtn" },  // ColiseumView filters ColiseumFormBtn (SGCatcherNames TROOPSET_): embattles the arena form
            { "DailyActiveContainer.gainBtn", "GainActiveBtn" },  // LegionWelfareView filters GainActiveBtn (the active welfare's gain, shown while there is one)
            { "ActivityPanel.allPanelList0", "InvestPlanPanel" },  // ACTIVITY's invest plan panel (an ActivityInvestGiftBagPanel)
            { "ActivityInvestGiftBagPanel.buyBtn", "BuyGiftBtn" },         // ActivityView filters BuyGiftBtn (buys the invest plan)
            { "ActivityGiftItem.gainBtn", "GainGiftBtn" },                 // ActivityView filters a gift row's GainGiftBtn, its data the row's
            { "ActivitySoldierDialPanel.freeBtn", "SoldierDialFreeBtn" },  // ActivityPeriodView filters SoldierDialFreeBtn (a free turn)
            { "ActivitySoldierDialPanel.oneTimeBtn", "SoldierDialOneTimeBtn" },  // and SoldierDialOneTimeBtn (a turn for sycee)
            { "MarkInfoItem.goToBtn", "GoToMarkBtn" },        // FRIEND's mark row: FriendView filters GoToMarkBtn, its data the row's
            { "MarkInfoItem.deleteBtn", "DeleteMarkBtn" },    // and DeleteMarkBtn,
            { "MarkInfoItem.mineBtn", "MineMarkBtn" },        // MineMarkBtn,
            { "MarkInfoItem.enemyBtn", "EnemyMarkBtn" },      // EnemyMarkBtn
            { "MarkInfoItem.friendBtn", "FriendMarkBtn" },    // and FriendMarkBtn (the row's mark types)
            { "CommonPlayerInfoBtnsPanel.attackBtnText", "AttackBtn/AttackBtnText" },    // COMMON_PLAYER_INFO's button panels: the panel binds
            { "CommonPlayerInfoBtnsPanel.stationBtnText", "StationBtn/StationBtnText" },  // the text's parent active (robbing hidden for a legion mate)
        };

        // The objects the prefabs hold carrying the game's component of their name, a subclass of the abstract type of
        // the field that points at them (sObjectNames names them).
        private static readonly string[] sSubclassObjects = { "MinePlaceVisual", "CityPlaceVisual", "CapitalPlaceVisual", "OrnamentalPlaceVisual" };  // OverseasPanel's place protos
        private static readonly string[] sComponentObjects = { "OverseasBGPanel" };  // and objects named after the component they carry: OverseasPanel's ground

        private static void AddSubclass(GameObject go)
        {
            Type type = Array.IndexOf(sSubclassObjects, go.name) < 0 && Array.IndexOf(sComponentObjects, go.name) < 0 ? null : GameType(go.name);
            if (type != null && !HasComponent(go, type))
            {
                go.AddComponent(type);
            }
        }

        // The lists whose i-th element the prefabs name after the i-th value of a game enum (component type name + "."
        // + field name -> { name prefix, enum }): the element is named prefix + "_" + the value's name.
        private static readonly Dictionary<string, string[]> sEnumListNames = new Dictionary<string, string[]>
        {
            { "MainCityPanel.bvpList", new[] { "Building", "BuildingType" } },  // BindData: the type after "_" keys mBVPMap
        };

        private static string ObjectName(Type component, string field)
        {
            string name;
            if (sObjectNames.TryGetValue(component.Name + "." + field, out name))
            {
                return name;
            }
            string list = field.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            string[] named;
            Type e;
            int i;
            if (!sEnumListNames.TryGetValue(component.Name + "." + list, out named) || (e = GameType(named[1])) == null
                || !int.TryParse(field.Substring(list.Length), out i) || i >= Enum.GetValues(e).Length)
            {
                return null;
            }
            return named[0] + "_" + Enum.GetValues(e).GetValue(i);
        }

        // The buttons whose On Click the prefabs' authors set to a method of the prefab's component (nothing in code
        // calls these methods): { prefab, button object, method }. The button is the object of that name in the prefab.
        private static readonly string[][] sOnClicks =
        {
            new[] { "HomePanel", "OpenActBtn", "ShowActivityBtnClickHanlder" },   // shows the activity entries one by one
            new[] { "HomePanel", "CloseActBtn", "HideActivityBtnClickHandler" },  // hides them
            new[] { "HomePanel", "ShowQueueBtn", "ShowQueueBtnClickHanlder" },    // shows the build queue's entries one by one
            new[] { "HomePanel", "HideQueueBtn", "HideQueueBtnClickHandler" },    // hides them
            new[] { "HomeActivityItem", "Btn", "OnClickHandler" },                // HOME's activity entry (a list item): stops its sparkle
        };

        // The components the prefabs' authors put on their objects with a field set in the inspector: { prefab, object,
        // component, field, value (an enum member's name or a string) }.
        private static readonly string[][] sFieldValues =
        {
            new[] { "HomePanel", "BarrackEntry", "HomeEntryItem", "type", "BARRACK" },             // HomePanel.BindData binds queueItemList's entries by type
            new[] { "HomePanel", "BuildingInfoEntry", "HomeEntryItem", "type", "BUILDING_INFO" },
            new[] { "HomePanel", "AcademeEntry", "HomeEntryItem", "type", "ACADEME" },
            new[] { "HomePanel", "AssisterEntry", "GuideUIFlag", "flagName", "AssisterEntry" },  // the guide's focus and tap wait (GST$welcome_3) find HOME's assistant entry by its flag
            new[] { "HomePanel", "MissionEntry", "FuncPromptPanel", "type", "MISSION" },  // HOME's own entries' red dots (FuncPromptService's providers)
            new[] { "HomePanel", "MailEntry", "FuncPromptPanel", "type", "MAIL" },
            new[] { "HomePanel", "MoreEntry", "FuncPromptPanel", "type", "MORE" },  // HomeService: the packages' and the friends' it shows
            new[] { "HomePanel", "PackagesEntry", "FuncPromptPanel", "type", "BACKPACK" },
            new[] { "HomePanel", "FriendEntry", "FuncPromptPanel", "type", "FRIEND_BLESS" },
            new[] { "HomePanel", "ChatEntry", "FuncPromptPanel", "type", "CHAT" },
            new[] { "HomePanel", "TroopsEntry", "FuncPromptPanel", "type", "TROOP" },
            new[] { "HomePanel", "LegionEntry", "FuncPromptPanel", "type", "LEGION" },
            new[] { "HomePanel", "BuildPosEntry", "FuncPromptPanel", "type", "BUILDING_POS" },
            new[] { "HomePanel", "BarrackEntry", "FuncPromptPanel", "type", "BARRACK" },
            new[] { "HomePanel", "BuildingInfoEntry", "FuncPromptPanel", "type", "BUILDING_INFO" },
            new[] { "HomePanel", "AcademeEntry", "FuncPromptPanel", "type", "ACADEME" },
            new[] { "HomePanel", "OpenActBtn", "FuncPromptPanel", "type", "ACTIVITY_ENTRY" },  // HomeService: the vertical column's entries'
            new[] { "HomePanel", "GrandCouncilEntry", "FuncPromptPanel", "type", "GRAND_COUNCIL_ENTRY_NUM" },  // GrandCouncilService: its rows' times left
            new[] { "HomePanel", "ShowQueueBtn", "FuncPromptPanel", "type", "ENTRY_PROMPT_TOTAL_NUM" },  // HomeService: the build queue's entries' and GrandCouncilEntry's
            new[] { "SelectServerPanel", "RecommandEntry", "UIEventCatcher", "elementName", "ServerEntry" },  // SelectServerView filters ServerEntry, its data the row's
            new[] { "SelectServerPanel", "LatelyEntry", "UIEventCatcher", "elementName", "ServerEntry" },
            new[] { "OSActivityPanel", "SevenDay", "UIEventCatcher", "elementName", "Day" },  // OSActivityView filters a day's Day, its data the day's (OSActivityDayItem sets it)
            new[] { "ActivityPanel", "InvestPlanPanel", "ActivityBasicPanel", "type", "INVEST_PLAN" },  // ActivityPanel.BindData keeps its panels of the shown types
            new[] { "ActivityPanel", "InvestPlanPanel", "ActivityBasicPanel", "gift", "true" },         // and binds a GROW_GIFT gift's to ActivityInvestGiftBagPanel
        };

        private static void SetFields(GameObject prefab)
        {
            foreach (string[] set in sFieldValues)
            {
                Type type = GameType(set[2]);
                if (set[0] != prefab.name || type == null)
                {
                    continue;
                }
                Component c = Child(prefab, set[1]).GetComponent(type) ?? Child(prefab, set[1]).AddComponent(type);
                FieldInfo f = null;
                for (Type t = type; f == null && t != null; t = t.BaseType)  // a base class's own field (UIVisualElement.elementName)
                {
                    f = t.GetField(set[3], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, set[4]) : f.FieldType == typeof(bool) ? (object)bool.Parse(set[4]) : set[4]);
            }
        }

        private static void LinkOnClicks(GameObject prefab)
        {
            foreach (string[] link in sOnClicks)
            {
                Type type = GameType(link[0]);
                if (link[0] != prefab.name || type == null || prefab.GetComponent(type) == null)
                {
                    continue;
                }
                GameObject target = Child(prefab, link[1]);
                Button button = target.GetComponent<Button>() ?? target.AddComponent<Button>();
                UnityEditor.Events.UnityEventTools.AddVoidPersistentListener(button.onClick,
                    (UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), prefab.GetComponent(type), link[2]));
            }
        }

        // A list item's button of sOnClicks, made when the item's component (not a prefab's root) fills its field.
        private static void LinkItemOnClick(GameObject child)
        {
            Transform owner = child.transform.parent;
            foreach (string[] link in sOnClicks)
            {
                Component c = owner == null || link[1] != child.name || owner.name == link[0] ? null : owner.gameObject.GetComponent(link[0]);
                if (c != null)
                {
                    Button button = child.GetComponent<Button>() ?? child.AddComponent<Button>();
                    UnityEditor.Events.UnityEventTools.AddVoidPersistentListener(button.onClick,
                        (UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), c, link[2]));
                }
            }
        }

        // The list item templates the prefabs name as the catcher their views filter on (prefab name + "/" + the list's
        // object + "/ItemTemplate", the name a ListPanel's itemTemplate placeholder gets): the items cloned from them carry
        // that name and its catcher, with the item's data on it.
        private static readonly Dictionary<string, string> sTemplateNames = new Dictionary<string, string>
        {
            { "CampaignPanel/CampaignPanel/ItemTemplate", "CampaignChapterPanel" },  // CampaignView filters CampaignChapterPanel, its data the chapter's
            { "CampaignMapPanel/LevelsPanel/ItemTemplate", "CampaignItem" },         // CampaignMapView filters CampaignItem, its data the level's
            { "CampaignMapPanel/BoxesPanel/ItemTemplate", "GainRewardButton" },      // CampaignMapView filters GainRewardButton, its data the chapter box's
            { "MailPanel/ScrollPanel/ItemTemplate", "MailItem" },                    // MailView filters MailItem (the MailItem prefab's own catcher), its data the mail's
            { "FriendPanel/FriendList/ItemTemplate", "FriendItem" },                 // FriendView filters FriendItem, its data the player's
            { "CommonSelectPlayerPanel/PlayerList/ItemTemplate", "SelectItem" },     // MailSelectReceiverView filters SelectItem, its data the player's
            { "ItemTemplate/SkillContainer/ItemTemplate", "SkillItem" },             // a general row's skills (TroopGeneralSelectItem, GeneralItem): TroopSoldierSelectView and GeneralView filter SkillItem, its data the skill's grid
            { "EquipStoragePanel/EquipContainer/ItemTemplate", "ItemGrid" },         // EquipStorageView filters ItemGrid (opens EQUIP_CHECKD_INFO), its data the equip's
            { "EquipStoragePanel/ChipContainer/ItemTemplate", "ItemGrid" },          // and on the chip tab (opens CHIP_CHECKD_INFO), its data the chip's
            { "SelectServerPanel/TabList/ItemTemplate", "TabItem" },                 // SelectServerView filters TabItem, its data the tab's
            { "SelectServerPanel/ScrollViewPanel/ItemTemplate", "ServerEntry" },     // and ServerEntry, its data the entry's
            { "TreasurePanel/BoxList/ItemTemplate", "TreasureBox" },                 // TreasureView filters TreasureBox, its data the box's
            { "OSRankPanel/Days/ItemTemplate", "Day" },  // OSRankView filters a day's Day, its data the day's (OSRankDayItem sets it on the item)
            { "OSActivityPanel/DayList/ItemTemplate", "Day" },  // OSActivityView filters a day's Day, its data the day's (OSActivityDayItem sets it on the item)
            { "OSActivityDetailPanel/AwardList/ItemTemplate", "RewardItem" },  // OSActivityDetailView filters RewardItem (selects the award), its data the row's
            { "EscortPanel/ListPanel/ItemTemplate", "EscortGainPanel" },             // EscortView filters EscortGainPanel (opens ESCORT_GAIN_RECORD), its data the gain's
            { "EscortSelectHelpPanel/ScrollPanel/ItemTemplate", "EscortHelperPanel" },  // EscortSelectHelpView filters EscortHelperPanel (picks the helper), its data the helper's
            { "RankPanel/TabList/ItemTemplate", "TabItem" },                         // RankView filters TabItem, its data the rank tab's
            { "RankPanel/RankList/ItemTemplate", "RankItem" },                       // RankView filters RankItem (opens COMMON_PLAYER_INFO), its data the row's
            { "FriendPanel/GiftList/ItemTemplate", "GiftItem" },                     // FriendView filters GiftItem, its data the gift's
            { "ColiseumRecordPanel/ScrollPanel/ItemTemplate", "MailItem" },          // ColiseumRecordView filters MailItem (opens COLISEUM_REPORT), its data the report mail's
            { "LegionCampaignPanel/ScrollView/ItemTemplate", "ChapterItem" },        // LegionCampaignView filters ChapterItem (opens its CAMPAIGN_MAP), its data the chapter's
            { "InvestPlanPanel/GiftList/ItemTemplate", "GiftItem" },                 // the invest plan's gift rows, GiftItem prefabs (their GainGiftBtn)
        };

        private static void NameTemplate(GameObject go)
        {
            Transform list = go.transform.parent;
            Transform prefab = list == null ? null : list.parent;
            string name;
            if (prefab != null && sTemplateNames.TryGetValue(prefab.name.Replace("(Clone)", "") + "/" + list.name + "/" + go.name, out name))
            {
                go.name = name;
                Type catcher = GameType("UIEventCatcher");
                if (catcher != null && !HasComponent(go, catcher))
                {
                    go.AddComponent(catcher);
                }
            }
        }

        // The objects a list item's component points at that the prefabs name otherwise than their fields, for that
        // list only (prefab name + "/" + the list's object + "/ItemTemplate/" + the name the field gives the object).
        private static readonly Dictionary<string, string> sItemChildNames = new Dictionary<string, string>
        {
            { "GeneralBoxPanel/AwardContainer/ItemTemplate/Grid", "GeneralBoxAward" },  // GeneralBoxView filters a place row's GeneralBoxAward (AwardGrid.grid), its data the row's
            { "ActivityPeriodRankPanel/GiftList/ItemTemplate/BuyBtn", "PeriodRankGainBtn" },  // ActivityPeriodView filters a place row's PeriodRankGainBtn (the rank award)
            { "OSRankPanel/RankList/ItemTemplate/RewardBtn", "RankRewardBtn" },  // OSRankView filters a rank row's RankRewardBtn (its place's award), its data the row's
            { "OSRankPanel/Days/Day/Day", "DayImg" },  // a day's picture (OSRankDayItem.day), not a second Day catcher
            { "ContentList0/ExpItemContainer/ItemTemplate/Grid", "ExpGoods" },         // GeneralPromoteView filters a training goods row's ExpGoods (GeneralGoodsItem.grid),
            { "ContentList2/ExpItemContainer/ItemTemplate/Grid", "SkillExpGoods" },    // a skill exp goods row's SkillExpGoods, their data the grid's,
            { "ContentList2/SkillContainer/ItemTemplate/Grid", "SkillInfoItem" },      // and a skill row's SkillInfoItem (AwardGrid.grid), its data the row's
        };

        private static void NameItemChild(GameObject go)
        {
            Transform item = go.transform.parent;
            Transform list = item == null ? null : item.parent;
            Transform prefab = list == null ? null : list.parent;
            string name;
            if (prefab != null && sItemChildNames.TryGetValue(prefab.name.Replace("(Clone)", "") + "/" + list.name + "/" + item.name + "/" + go.name, out name))
            {
                go.name = name;
            }
        }

        // The children that objects of the prefabs hold and their callers reach by index (GetChildAt(0)): the type of
        // the component on the object's parent + "." + the object's name (or on its grandparent + "." + the parent's
        // name + "/" + the object's name) -> the child's name.
        private static readonly Dictionary<string, string> sFirstChildren = new Dictionary<string, string>
        {
            { "FormPanel.Point", "FormPointVisual" },         // FormPanel.BindData: point.Clone().GetChildAt(0)'s FormPointVisual
            { "FormPanel.GeneralPoint", "FormPointVisual" },  // FormPanel.BindData: generalPoint.GetChildAt(0)'s FormPointVisual
            { "PowerPanel.PowerNumContainer/ItemTemplate", "Digits" },  // PowerPanel.DoShow: a digit item's GetChildAt(0), the strip it rolls
            { "EquipPanel.PagePanel/ItemTemplate", "Content" },         // EquipPanel.BindData: a page mark's GetChildAt(0), shown for the page shown
            { "ItemGrid.Star", "ItemTemplate" },                         // StarListPanel (a ListPanel): the star template, its first child (TREASURE's box awards)
            { "OverseasPanel.MinePlaceVisual", "Place" },     // PlaceVisual.BindData: the place's catcher (WorldView filters Place), its first child
            { "OverseasPanel.CityPlaceVisual", "Place" },
            { "OverseasPanel.CapitalPlaceVisual", "Place" },
        };

        // The objects of the prefabs that are prefabs of their own, holding that prefab's catchers (SGCatcherNames): the type
        // of the component on the parent + "." + the object's name.
        private static readonly string[] sNestedPrefabs =
        {
            "ActivityPanel.SoldierDialPanel",  // BindData clones it for a soldier dial (ACT$soldier_dial): ActivityPeriodView filters its SoldierDial*Btn
        };

        private static void AddNestedCatchers(GameObject go)
        {
            Transform parent = go.transform.parent;
            foreach (Component c in parent == null ? new Component[0] : parent.GetComponents<Component>())
            {
                if (c != null && Array.IndexOf(sNestedPrefabs, c.GetType().Name + "." + go.name) >= 0)
                {
                    AddCatchers(go);
                }
            }
        }

        // The objects the prefabs size to the screen (the type of the component on the parent + "." + the object's name).
        private static readonly string[] sScreenWide = { "OverseasPanel.ViewPort" };  // OverseasPanel.UpdateViewData: the places in view

        // The objects the prefabs stretch over their parent (the type of the component on the grandparent + "." + the
        // parent's name + "/" + the object's name).
        private static readonly string[] sStretched = { "OverseasPanel.Content/OverseasBGPanel" };  // OverseasPanel.OnClickBG: the ground as large as the map, moved with it

        private static void Stretch(GameObject go)
        {
            Transform parent = go.transform.parent;
            foreach (Component c in parent == null || parent.parent == null ? new Component[0] : parent.parent.GetComponents<Component>())
            {
                if (c != null && Array.IndexOf(sStretched, c.GetType().Name + "." + parent.name + "/" + go.name) >= 0)
                {
                    RectTransform rt = (RectTransform)go.transform;
                    rt.anchorMin = Vector2.zero;
                    rt.anchorMax = Vector2.one;
                    rt.sizeDelta = Vector2.zero;
                }
            }
        }

        private static void SizeScreenWide(GameObject go)
        {
            Transform parent = go.transform.parent;
            foreach (Component c in parent == null ? new Component[0] : parent.GetComponents<Component>())
            {
                if (c != null && Array.IndexOf(sScreenWide, c.GetType().Name + "." + go.name) >= 0)
                {
                    ((RectTransform)go.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
                }
            }
        }

        private static void AddFirstChild(GameObject go)
        {
            Transform parent = go.transform.parent;
            if (parent == null || go.transform.childCount > 0)
            {
                return;
            }
            Transform grandparent = parent.parent;
            foreach (Component c in parent.GetComponents<Component>())
            {
                string name;
                if (c != null && sFirstChildren.TryGetValue(c.GetType().Name + "." + go.name, out name))
                {
                    go.transform.Find(name);
                    return;
                }
            }
            foreach (Component c in grandparent == null ? new Component[0] : grandparent.GetComponents<Component>())
            {
                string name;
                if (c != null && sFirstChildren.TryGetValue(c.GetType().Name + "." + parent.name + "/" + go.name, out name))
                {
                    go.transform.Find(name);
                    return;
                }
            }
        }

        private static GameObject Child(GameObject parent, string name)
        {
            foreach (Transform c in parent.transform)
            {
                if (c.name == name)
                {
                    return c.gameObject;
                }
            }
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        private static bool HasComponent(GameObject go, Type type)
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                if (type.IsInstanceOfType(c))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
