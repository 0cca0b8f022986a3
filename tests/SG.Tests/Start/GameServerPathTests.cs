/*
 * Runs the server part of the start against a local game server on a free port, without the player
 * scene. SGContext.Ins is set up by hand and SystemModule is configured step by step, and only
 * then are its services fetched from the global injector. NetService and ServerService start as
 * one job that the engine loop advances. The test then connects, logs in, creates a role and loads
 * the game, each call waited on through StepUntil. Stopping the two started services and disposing
 * the shared context is left to the finally block, so the next test in the Game collection can
 * Init it again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Assets.Src.Core.External;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.IOC;
using FF.Worker;
using FF.Worker.Yield;
using UnityEngine;
using Xunit;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace SG.Tests.Start
{
    // The start's server part (Bootstrap: connect, login, create role, load game) through the game's NetService,
    // ServerService, LoginService and PlayerRemoteService, against the game server stand-in on 127.0.0.1.
    [Collection("Game")]
    public class GameServerPathTests
    {
        [Fact]
        public void LoginCreateRoleAndLoadGameGetThePlayersGameDTO()
        {
            using (GameServer.Server server = new GameServer.Server())
            {
                // Port 0 lets the system choose a free port, which is read back through
                // server.Port when the games token is built.
                server.Start(0);
                SGContext.Ins.Init();
                Injector ioc = SGContext.Ins.GlobalInjector;
                SystemModule sys = ioc.NewObject<SystemModule>();
                sys.PreConfig();
                sys.ConfigEvent();
                sys.ConfigItemModel();
                sys.ConfigView();
                sys.ConfigService();
                sys.InitServices();
                NetService net = ioc.GetObject<NetService>();
                ServerService ss = ioc.GetObject<ServerService>();
                // The job only advances while Engine.Step runs, so StepUntil must pump the engine
                // until both services have started.
                Job start = Start(net, ss).RunAsJob();
                StepUntil(() => start.Finished);
                try
                {
                    AuthService auth = ioc.GetObject<AuthService>();
                    // The tokens are set directly instead of coming from a platform sign-in, and
                    // both carry the same account, acc-1.
                    auth.PFToken = PFToken.ForValues(0, "acc-1", "", "acc-1", "", "acc-1", false, "", "");
                    auth.GamesToken = GamesToken.ForValue("127.0.0.1", server.Port, "acc-1", "");
                    AsyncFeedback connect = net.Connect(auth.GamesToken.IP, auth.GamesToken.Port);
                    StepUntil(() => connect.Finished);
                    Assert.True(connect.Successful);

                    LoginService login = ioc.GetObject<LoginService>();
                    AsyncFeedback logged = login.Login();
                    StepUntil(() => logged.Finished);
                    Assert.True(logged.Successful);
                    // uncreated is true for an account with no role yet, which is why Create has
                    // to come before LoadGame.
                    Assert.True(login.LoginInfo.uncreated);

                    PlayerRemoteService player = ioc.GetObject<PlayerRemoteService>();
                    // The role gets an empty name and the female gender, and the gender is checked
                    // again in the loaded player.
                    ServerResult create = player.Create(string.Empty, (int)Gender.FEMALE);
                    StepUntil(() => create.Finished);
                    Assert.True(create.Succeed);
                    ServerResult load = player.LoadGame();
                    StepUntil(() => load.Finished);

                    Assert.True(load.Succeed);
                    GameDTO game = load.Response.GetBody<GameDTO>();
                    Assert.Equal(login.LoginInfo.playerID, game.player.playerID);
                    Assert.Equal((int)Gender.FEMALE, game.player.gender);
                    Assert.Equal(1, game.player.level);
                    Assert.Contains(game.resourcesList.resourcesList, r => r.resType == (int)ResourcesType.GOLD && r.number > 0);
                    Assert.Contains(game.buildingList.buildingList, b => b.itemID == 1071000001 && b.level == 1);
                }
                finally
                {
                    ((Service)ss).Stop();
                    ((Service)net).Stop();
                    // Disposed only after both services are stopped, so no service is left running
                    // on a disposed context.
                    SGContext.Ins.Dispose();
                }
            }
        }

        // as BasicModule starts each service
        private static IEnumerator<Yieldable> Start(params Service[] services)
        {
            foreach (Service service in services)
            {
                // Each service's Start runs as its own job, in the order given, so net starts
                // before ss.
                yield return Jobs.NewJob(service.Start());
            }
        }

        private static void StepUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // Ten seconds turns a hung step into a failed assertion instead of a test that
                // never ends.
                Assert.True(watch.Elapsed.TotalSeconds < 10, "timed out");
                Engine.Step();
                System.Threading.Thread.Yield();
            }
        }
    }
}
