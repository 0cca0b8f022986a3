using SG.Tests.Common;
using UnityEngine;

namespace SG.Tests.Modules
{
    // HOME's activity entries (activityContainerH/V items) each carry a button named "btn" whose UIEventCatcher is
    // named for the entry (e.g. "DrawEquipEntry"): the player's tap on one of them by that name.
    internal static class HomeActivityEntries
    {
        public static bool IsShown(string elementName)
        {
            return Find(elementName) != null;
        }

        // The Player's tap by the catcher's name, the row's own whichever row of the column it is.
        public static void Click(string elementName)
        {
            Assert(Find(elementName) != null, elementName + " shown on HOME");
            Assert(Player.Commands.Run("click " + elementName).StartsWith("clicked", System.StringComparison.Ordinal), elementName + " clicked");
        }

        // The vertical list (time awards, daily login, draw equip, treasure) shows once the player has tapped
        // OpenActBtn and HOME has refreshed its entries (HOME refreshes them when it is activated again).
        public static void ShowVertical(GameAtHome game)
        {
            Player.Commands.Run("click OpenActBtn");
            if (IsShown("TreasureEntry"))
            {
                return;
            }
            game.Opened.Remove("ACTIVITY_PERIOD");
            Click("ActivityPeriodEntry");
            game.Close(game.WaitEntered("ACTIVITY_PERIOD"));
            WaitExitedHome(game);
        }

        // A view closed goes on exiting for some frames: a view opened before it has exited pauses it and, closed, brings
        // it back. Waits until the closed views have exited and HOME shows.
        public static void WaitExitedHome(GameAtHome game)
        {
            System.Collections.IDictionary closing = (System.Collections.IDictionary)typeof(Assets.Src.SG.System.ViewService)
                .GetField("mClosingViewMap", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game.Views);
            BootedGame.StepUntil(() => closing.Count == 0, "the closed views exited");
            WaitHome();
        }

        public static void WaitHome()
        {
            BootedGame.StepUntil(() => GameObject.Find("ActivityContainerH") != null, "HOME shown again");
        }

        private static HomeActivityItem Find(string elementName)
        {
            foreach (string list in new[] { "ActivityContainerH", "ActivityContainerV" })
            {
                GameObject container = GameObject.Find(list);
                if (container == null)
                {
                    continue;
                }
                Transform t = container.transform;
                for (int i = 0; i < t.childCount; i++)
                {
                    HomeActivityItem item = t.GetChild(i).GetComponent<HomeActivityItem>();
                    if (item != null && item.gameObject.activeInHierarchy && item.btn.ElementName == elementName)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        private static void Assert(bool ok, string what)
        {
            Xunit.Assert.True(ok, what);
        }
    }
}
