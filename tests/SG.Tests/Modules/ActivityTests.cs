using SG.Tests.Common;
using Assets.Src.SG.M.MActivity;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MActivity.View.Gift;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ActivityTests
    {
        private readonly GameAtHome mGame;

        public ActivityTests(GameAtHome game)
        {
            mGame = game;
        }

        private static int ActiveTabs(string panel)
        {
            BootedGame.StepUntil(() => Player.Commands.FindActive(panel + "/Tabbar/TabList") != null, panel + " loaded");
            Transform tabList = Player.Commands.FindActive(panel + "/Tabbar/TabList").transform;
            int n = 0;
            for (int i = 0; i < tabList.childCount; i++)
            {
                n += tabList.GetChild(i).gameObject.activeSelf ? 1 : 0;
            }
            return n;
        }

        [Fact]
        public void ThePeriodActivityEntryOfHomeOpensATabForEachPeriodActivity()
        {
            ActivityService activities = mGame.Get<ActivityService>();
            Assert.NotEmpty(activities.PeriodActivityModelList);
            mGame.Opened.Remove("ACTIVITY_PERIOD"); // an earlier test's ACTIVITY_PERIOD is not this one
            HomeActivityEntries.Click("ActivityPeriodEntry");
            int period = mGame.WaitEntered("ACTIVITY_PERIOD");
            Assert.Equal(activities.PeriodActivityModelList.Count, ActiveTabs("ActivityPeriodPanel"));
            mGame.Views.CloseView(period);
            HomeActivityEntries.WaitHome();
        }

        [Fact]
        public void ThePeriodTotalConsumeTabListsItsMissionWithItsProgress()
        {
            ActivityService activities = mGame.Get<ActivityService>();
            ActivityModel model = activities.GetModel(SGActivityType.PERIOD_TOTAL_CONSUME);
            mGame.Opened.Remove("ACTIVITY_PERIOD");
            HomeActivityEntries.Click("ActivityPeriodEntry");
            int period = mGame.WaitEntered("ACTIVITY_PERIOD");
            ActiveTabs("ActivityPeriodPanel");
            TabbarPanel tabbar = Player.Commands.FindActive("ActivityPeriodPanel/Tabbar").GetComponent<TabbarPanel>();
            tabbar.GetTabItem(activities.PeriodActivityModelList.IndexOf(model)).GetComponent<Button>().onClick.Invoke();

            // what the presenter gives the tab's gift list (its panel is one of the prefab's panels, not there yet)
            ActivityMissionGiftBagViewData bag = mGame.ViewDataOf<ActivityViewData>(period).GetMissionGiftBagVD(model);
            BootedGame.StepUntil(() => bag.GiftList.DataList.Count == 1, "the period mission listed");
            Assert.Equal("活动期间累计消费100元宝", (string)bag.GiftList.DataList[0].Name);
            Assert.Contains("0/100", (string)bag.GiftList.DataList[0].ProBarText);
            Assert.False((bool)bag.GiftList.DataList[0].CanGain);
            mGame.Views.CloseView(period);
            HomeActivityEntries.WaitHome();
        }

        // HOME's ActivityEntry opens ACTIVITY with its one activity, the invest plan (GIFT_LIST$grow_gift): its gifts count
        // the player's level. BuyGiftBtn at VIP 0 floats the plan's VIP gate and the plan stays unbought; at the VIP a
        // payment would give (granted by the game server) it is bought for its 1000 sycee, and the level-1 gift's
        // GainGiftBtn pays its 500 sycee.
        [Fact]
        public void TheActivityEntryOfHomeOpensTheInvestPlanBoughtAtItsVipWhoseGiftPays()
        {
            ActivityService activities = mGame.Get<ActivityService>();
            Assets.Src.SG.M.MResources.ResourcesService res = mGame.Get<Assets.Src.SG.M.MResources.ResourcesService>();
            Assets.Src.SG.M.MVip.VipService vip = mGame.Get<Assets.Src.SG.M.MVip.VipService>();
            mGame.Opened.Remove("ACTIVITY");
            HomeActivityEntries.Click("ActivityEntry");
            int id = mGame.WaitEntered("ACTIVITY");
            Assert.Equal(1, ActiveTabs("ActivityPanel"));
            ActivityGiftBagViewData bag = mGame.ViewDataOf<ActivityViewData>(id).GetGiftBagVD(activities.GetModel(SGActivityType.INVEST_PLAN));
            BootedGame.StepUntil(() => bag.GiftList.DataList.Count == 2, "the invest plan's gifts listed");
            Assert.Contains("/10", (string)bag.GiftList.DataList[1].ProBarText);
            Assert.StartsWith("clicked", Player.Commands.Run("click BuyGiftBtn"));
            mGame.WaitFloat("Activity invest plan vip desc: 2");
            Assert.False(activities.GetGiftBag(Assets.Src.SG.Server.Enum.GiftType.GROW_GIFT).Buyed);
            try
            {
                mGame.Server.GrantVip(GameAtHome.ROLE_NAME, 2);
                mGame.Get<Assets.Src.SG.Server.Service.PlayerRemoteService>().GetPower();
                BootedGame.StepUntil(() => vip.VipLevel == 2, "the VIP pushed");
                long sycee = res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SYCEE);
                mGame.Click("BuyGiftBtn", "NORMAL_CONFIRM_BOX");
                // the gift rows refresh at most every 500 ms (ActivityGiftBagViewData): a player's pace before the tap
                System.Diagnostics.Stopwatch pace = System.Diagnostics.Stopwatch.StartNew();
                BootedGame.StepUntil(() => pace.ElapsedMilliseconds > 600, "a player's pace");
                Assert.StartsWith("clicked", Player.Commands.Run("click SureBtn"));
                BootedGame.StepUntil(() => activities.GetGiftBag(Assets.Src.SG.Server.Enum.GiftType.GROW_GIFT).Buyed, "the plan bought");
                BootedGame.StepUntil(() => res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SYCEE) == sycee - 1000, "its sycee paid");
                BootedGame.StepUntil(() => (bool)bag.GiftList.DataList[0].CanGain, "the level-1 gift gainable");
                Assert.StartsWith("clicked", Player.Commands.Run("click GiftItem#2/GainGiftBtn"));
                BootedGame.StepUntil(() => res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SYCEE) == sycee - 500, "the gift's sycee");
            }
            finally
            {
                mGame.Server.GrantVip(GameAtHome.ROLE_NAME, 0);
                mGame.Get<Assets.Src.SG.Server.Service.PlayerRemoteService>().GetPower();
                BootedGame.StepUntil(() => vip.VipLevel == 0, "the VIP back to 0");
            }
            mGame.Close(id);
            HomeActivityEntries.WaitExitedHome(mGame);
        }

        // ACTIVITY_PERIOD's soldier dial (ACT$soldier_dial, its second tab): SoldierDialOneTimeBtn turns the dial for
        // SDL$soldier_dial's 100 sycee; the turn's icons roll, then SOLDIER_DIAL_REWARD shows the turn with its silver.
        [Fact]
        public void TheSoldierDialTurnsForItsSyceeAndShowsItsReward()
        {
            Assets.Src.SG.M.MResources.ResourcesService res = mGame.Get<Assets.Src.SG.M.MResources.ResourcesService>();
            long sycee = res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SYCEE);
            long silver = res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SILVER);
            mGame.Opened.Remove("ACTIVITY_PERIOD");
            HomeActivityEntries.Click("ActivityPeriodEntry");
            int period = mGame.WaitEntered("ACTIVITY_PERIOD");
            Assert.Equal(3, ActiveTabs("ActivityPeriodPanel")); // the total consume, the soldier dial and the consume rank
            Assert.StartsWith("clicked", Player.Commands.Run("click ActivityPeriodPanel/Tabbar/TabList/ItemTemplate#3"));
            int reward = mGame.Click("SoldierDialPanel(Clone)/SoldierDialOneTimeBtn", "SOLDIER_DIAL_REWARD");
            BootedGame.StepUntil(() => res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SYCEE) == sycee - 100, "the turn's sycee paid (pushed after the answer)");
            BootedGame.StepUntil(() => res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SILVER) == silver + 1000, "the turn's silver (pushed after the sycee)");
            Assert.Equal(1, mGame.ViewDataOf<Assets.Src.SG.M.MActivity.View.SoldierDial.ActivitySoldierDialRewardViewData>(reward).ItemVDList.Count);
            Assert.StartsWith("clicked", Player.Commands.Run("click ActivitySoldierDialRewardPanel/CloseBtn"));
            mGame.WaitClosed(reward);
            mGame.Close(period);
            HomeActivityEntries.WaitExitedHome(mGame);
        }

        // A HOME activity entry not tapped today sparkles until tapped (HomeActivityItem.OnClickHandler, the prefab's On
        // Click of its Btn, keeps the day of the tap): ACTIVITY_PERIOD's, last tapped yesterday, shown again on HOME.
        [Fact]
        public void AHomeActivityEntrysSparkleStopsOnTap()
        {
            Assets.Src.Core.Common.PrefStore.ForPlayer()["ACTIVITY_PERIOD"] = GameClock.GameTime - System.TimeSpan.TicksPerDay;
            mGame.Opened.Remove("ACTIVITY_PERIOD");
            mGame.Get<SGViewFacade>().OpenActivityPeriod(); // a view over HOME: HOME refreshes its entries when shown again
            mGame.Close(mGame.WaitEntered("ACTIVITY_PERIOD"));
            HomeActivityEntries.WaitExitedHome(mGame);
            GameObject entry = Player.Commands.FindActive("ActivityPeriodEntry").transform.parent.gameObject;
            Assert.True(entry.transform.Find("Effect").gameObject.activeSelf);
            mGame.Opened.Remove("ACTIVITY_PERIOD");
            HomeActivityEntries.Click("ActivityPeriodEntry");
            int id = mGame.WaitEntered("ACTIVITY_PERIOD");
            Assert.False(entry.transform.Find("Effect").gameObject.activeSelf);
            mGame.Close(id);
            HomeActivityEntries.WaitExitedHome(mGame);
        }

        // HOME offers OSACTIVITY while the player has LOGIN_GOAL missions: its finished box (BoxBtn) opens
        // OSACTIVITY_BOX_AWARD, whose RewardBtn pays MIS$login_goal_box_1's 1000 silver; CheckBtn shows day seven's award.
        [Fact]
        public void OSActivityOpensFromHomeItsBoxPaysAndDaySevenShows()
        {
            Assets.Src.SG.M.MResources.ResourcesService res = mGame.Get<Assets.Src.SG.M.MResources.ResourcesService>();
            if (!HomeActivityEntries.IsShown("OSActivityEntry"))
            {
                HomeActivityEntries.ShowVertical(mGame); // HOME refreshes its entries when shown again
            }
            mGame.Opened.Remove("OSACTIVITY");
            HomeActivityEntries.Click("OSActivityEntry");
            int id = mGame.WaitEntered("OSACTIVITY");
            long silver = res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SILVER);
            int box = mGame.Click("BoxBtnList0/BoxBtn", "OSACTIVITY_BOX_AWARD");
            Assert.StartsWith("clicked", Player.Commands.Run("click OSActivityBoxAwardPanel/RewardBtn"));
            BootedGame.StepUntil(() => res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.SILVER) == silver + 1000, "the box paid");
            mGame.Close(box);
            mGame.Close(mGame.Click("CheckBtn", "OSA_DAY_SEVEN_DETAIL"));
            mGame.Close(id);
            // an ACTIVITY_PERIOD that HOME's refresh closed just before OSACTIVITY opened comes back with its close
            int period;
            if (mGame.Opened.TryGetValue("ACTIVITY_PERIOD", out period))
            {
                mGame.Close(period);
            }
            HomeActivityEntries.WaitHome();
        }

        // OSACTIVITY's day rows: day one's login row (MIS$login_goal_1, finished at the start) takes its 10 gold with its
        // OSARewardBtn, which greys, and day one's red dot goes; a day not reached yet (the second) floats that it is
        // not open, day one is chosen again.
        [Fact]
        public void OSActivitysLoginRowTakesItsRewardAndItsDaysAreChosen()
        {
            Assets.Src.SG.M.MResources.ResourcesService res = mGame.Get<Assets.Src.SG.M.MResources.ResourcesService>();
            if (!HomeActivityEntries.IsShown("OSActivityEntry"))
            {
                HomeActivityEntries.ShowVertical(mGame);
            }
            mGame.Opened.Remove("OSACTIVITY");
            HomeActivityEntries.Click("OSActivityEntry");
            int id = mGame.WaitEntered("OSACTIVITY");
            long gold = res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.GOLD);
            GameObject dayOne = Player.Commands.FindActive("OSActivityPanel/DayList").transform.GetChild(1).gameObject;  // after the template
            BootedGame.StepUntil(() => DotShown(dayOne), "day one's dot");
            Assert.StartsWith("clicked", Player.Commands.Run("click AwardItemList/ItemTemplate/OSARewardBtn"));
            BootedGame.StepUntil(() => res.GetResourceNum(Assets.Src.SG.Server.Enum.ResourcesType.GOLD) == gold + 10, "the row's gold");
            Button reward = Player.Commands.FindActive("AwardItemList/ItemTemplate/OSARewardBtn").GetComponent<Button>();
            BootedGame.StepUntil(() => !reward.interactable, "the row's OSARewardBtn greyed");
            BootedGame.StepUntil(() => !DotShown(dayOne), "day one's dot gone");

            Assert.StartsWith("clicked", Player.Commands.Run("click DayList/Day#3"));
            mGame.Close(mGame.WaitFloat("Osactivity un open tip: 2"));
            Assert.StartsWith("clicked", Player.Commands.Run("click DayList/Day#2"));
            Assert.True(dayOne.transform.Find("SelectImg").gameObject.activeSelf);
            mGame.Close(id);
            int period;
            if (mGame.Opened.TryGetValue("ACTIVITY_PERIOD", out period))
            {
                mGame.Close(period);
            }
            HomeActivityEntries.WaitHome();
        }

        // Whether the day's red dot shows: its FuncPromptPanel's number, made once there is one to show.
        private static bool DotShown(GameObject day)
        {
            foreach (Transform c in day.transform)
            {
                if (c.name == "FuncPromptPanel" && c.childCount > 0)
                {
                    return c.GetChild(0).gameObject.activeSelf;
                }
            }
            return false;
        }
    }
}
