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

        // A HOME activity entry sparkles until tapped (HomeActivityItem.OnClickHandler, the prefab's On Click of its Btn).
        [Fact]
        public void AHomeActivityEntrysSparkleStopsOnTap()
        {
            GameObject entry = Player.Commands.FindActive("FirstChargeEntry").transform.parent.gameObject;
            Assert.True(entry.transform.Find("Effect").gameObject.activeSelf);
            HomeActivityEntries.Click("FirstChargeEntry");
            int id = mGame.WaitEntered("FIRST_CHARGE");
            Assert.False(entry.transform.Find("Effect").gameObject.activeSelf);
            mGame.Views.CloseView(id);
            HomeActivityEntries.WaitHome();
        }
    }
}
