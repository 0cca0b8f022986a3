using SG.Tests.Common;
using Assets.Src.SG.M.MActivity;
using UnityEngine;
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
    }
}
