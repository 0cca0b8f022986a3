using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC;
using Player;
using SuperSDKPlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Start
{
    // The start as the engine runs it: the Player's scene wakes SGGame, which configures every module and boots;
    // Bootstrap signs in through SuperSDK and the platform (the stand-ins the Player brings up), shows GAME_ENTRY and,
    // once EnterButton is clicked, connects to the game server the platform's entry names.
    [Collection("Game")]
    public class BootTests
    {
        [Fact]
        public void StartSignsInShowsTheGameEntryAndGoesOnToTheGameServerOfTheEntry()
        {
            TcpListener game = new TcpListener(IPAddress.Loopback, 0);
            game.Start();
            int gamePort = ((IPEndPoint)game.LocalEndpoint).Port;
            PlatformServer.Server platform = (PlatformServer.Server)StandIns.Start(delegate { });
            platform.SignIn.GameServerPort = gamePort;
            // an entry kept from an earlier start that the platform no longer has (10503): the last entry is asked instead
            PrefStore.ForGlobal().SetPref("LAST_ENTRY_ID_KEY", 7);
            Dictionary<string, int> opened = new Dictionary<string, int>();
            try
            {
                Scene.Build();
                StepUntil(() => EventHelper.Ins != null && SGContext.Ins.SystemModules.Count > 0);
                EventHelper.Ins.Get<SystemEventGroup>().onViewOpened.AddHandler((vs, code, id) => { opened[code] = id; });
                StepUntil(() => opened.ContainsKey("GAME_ENTRY"));

                Injector ioc = SGContext.Ins.GlobalInjector;
                List<Type> configured = SGContext.Ins.Modules.Select(m => m.GetType()).ToList();
                Assert.All(ModuleOutline.GetModuleInfos(), info => Assert.Contains(info.ModuleType, configured));
                Assert.Contains(typeof(HeadModule), configured);
                Assert.Contains(typeof(TailModule), configured);

                ViewService views = ioc.GetObject<ViewService>();
                AuthService auth = ioc.GetObject<AuthService>();
                Assert.False(views.CheckViewActive(opened["PFTOKEN"]));
                Assert.True(views.CheckViewActive(opened["GAME_ENTRY"]));
                Assert.True(auth.PFTokenOK);
                Assert.Equal("本地服", GameObject.Find("EntryNameText").GetComponent<Text>().text);

                // SELECT_SERVER: a tab shows its servers, a server chosen is the entry and closes the view
                Assert.StartsWith("clicked", Commands.Run("click SelectEntryButton"));
                StepUntil(() => opened.ContainsKey("SELECT_SERVER") && Commands.FindActive("ScrollViewPanel/ServerEntry") != null);
                Assert.StartsWith("clicked", Commands.Run("click TabList/TabItem"));
                Assets.Src.Core.External.GameEntry shown = auth.GameEntry;
                Assert.StartsWith("clicked", Commands.Run("click ScrollViewPanel/ServerEntry"));
                StepUntil(() => !views.CheckViewActive(opened["SELECT_SERVER"]));
                Assert.NotSame(shown, auth.GameEntry);
                Assert.Equal(1, auth.GameEntry.ID);
                // and so are the last entered row (ServerEntry catchers: the entry kept, none here) and the recommended one
                foreach (string row in new[] { "LatelyEntry", "RecommandEntry" })
                {
                    opened.Remove("SELECT_SERVER");
                    Assert.StartsWith("clicked", Commands.Run("click SelectEntryButton"));
                    StepUntil(() => opened.ContainsKey("SELECT_SERVER") && Commands.FindActive("ScrollViewPanel/ServerEntry") != null);
                    Assert.DoesNotContain("nothing handles it", Commands.Run("click " + row));
                    StepUntil(() => !views.CheckViewActive(opened["SELECT_SERVER"]));
                    Assert.True(row == "LatelyEntry" || auth.GameEntry.ID == 1, row + "'s entry chosen");
                }

                Assert.StartsWith("clicked", Commands.Run("click EnterButton"));
                StepUntil(() => game.Pending());

                Assert.False(views.CheckViewActive(opened["GAME_ENTRY"]));
                Assert.Equal("127.0.0.1", auth.GamesToken.IP);
                Assert.Equal(gamePort, auth.GamesToken.Port);
                Assert.Equal(1, (int)PrefStore.ForGlobal().GetPref("LAST_ENTRY_ID_KEY"));
            }
            finally
            {
                foreach (BasicModule m in SGContext.Ins.SystemModules)
                {
                    m.StopServices();
                }
                SGContext.Ins.Dispose();
                foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                {
                    UnityEngine.Object.Destroy(t.gameObject);
                }
                Engine.Step();
                SuperSDKAPIForUnity.Reset();
                platform.Dispose();
                game.Stop();
            }
        }

        private static void StepUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 30, "timed out");
                Engine.Step();
                System.Threading.Thread.Yield();
            }
        }
    }
}
