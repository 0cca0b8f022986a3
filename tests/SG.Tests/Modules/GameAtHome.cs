using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Assets.Src.SG.System;
using FF.Worker;
using Player;
using SG.Tests.Common;
using SuperSDKPlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    // Tests of the modules' jobs run on one game, started as a player starts it and brought to HOME.
    [CollectionDefinition("Home", DisableParallelization = true)]
    public class HomeCollection : ICollectionFixture<GameDataFolder>, ICollectionFixture<GameAtHome>
    {
    }

    /// <summary>
    /// The game at HOME: the game server and platform stand-ins on 127.0.0.1, the Player's scene built, the start
    /// signed in, GAME_ENTRY's EnterButton clicked, the role created female and named on CREATE_ROLE, the game data loaded and HOME entered.
    /// Views opened since are kept by code in <see cref="Opened"/>.
    /// </summary>
    public sealed class GameAtHome : IDisposable
    {
        private readonly GameServer.Server mGameServer = new GameServer.Server();
        private readonly IDisposable mPlatform;
        private bool mBootFinished;

        public const string ROLE_NAME = "刘备";

        public readonly Dictionary<string, int> Opened = new Dictionary<string, int>();

        public GameAtHome()
        {
            mGameServer.Start(0);
            mPlatform = StandIns.Start(delegate { });
            ((PlatformServer.Server)mPlatform).SignIn.GameServerPort = mGameServer.Port;
            Scene.Build();
            BootedGame.StepUntil(() => EventHelper.Ins != null && SGContext.Ins.SystemModules.Count > 0, "SystemModule started");
            SystemEventGroup seg = EventHelper.Ins.Get<SystemEventGroup>();
            seg.onViewOpened.AddHandler((vs, code, id) => { Opened[code] = id; });
            seg.onBootFinish.AddHandler(() => mBootFinished = true);
            BootedGame.StepUntil(() => Opened.ContainsKey("GAME_ENTRY"), "GAME_ENTRY");
            Commands.Run("click EnterButton");
            WaitEntered("CREATE_ROLE");
            Commands.Run("click Female");
            // the view offers random names first (made on the ASSISTANT worker): wait until they stop coming
            InputField nameInput = GameObject.Find("NameInput").GetComponent<InputField>();
            string offered = string.Empty;
            Stopwatch still = Stopwatch.StartNew();
            BootedGame.StepUntil(delegate
            {
                if (nameInput.text != offered)
                {
                    offered = nameInput.text;
                    still.Restart();
                }
                return offered != string.Empty && still.ElapsedMilliseconds > 500;
            }, "a random name");
            Commands.Run("type NameInput " + ROLE_NAME);
            Commands.Run("click EnterBtn");
            BootedGame.StepUntil(() => mBootFinished, "the end of the start");
            // the new player's guide runs at HOME: it focuses the assistant's entry and waits for the player's tap there
            WaitEntered("GUIDE_FOCUS");
            Engine.Step(60);
            GuideWaitedForTap = !Assets.Src.SG.M.MGuide.GuideService.AllCompleted && Views.CheckViewActive(Opened["GUIDE_FOCUS"]);
            Commands.Run("click AssisterEntry");
            Close(WaitEntered("ASSISTANT"));
            BootedGame.StepUntil(() => Assets.Src.SG.M.MGuide.GuideService.AllCompleted, "the new player's guide");
            // the day's login award pops up on entering: taken, then closed
            int login = WaitEntered("DAILY_LOGIN");
            Assert.StartsWith("clicked", Commands.Run("click DailyLoginPanel/GainBtn"));
            BootedGame.StepUntil(() => Commands.FindActive("DailyLoginPanel/CloseBtn") != null, "the login award taken");
            Commands.Run("click DailyLoginPanel/CloseBtn");
            WaitClosed(login);
        }

        /// <summary>Whether the guide's focus step was still shown, the guide not ended, before the player's tap.</summary>
        public bool GuideWaitedForTap { get; private set; }

        /// <summary>The game server stand-in's answers and what it keeps of the players (a test's own call may grant what a payment would).</summary>
        public GameServer.Answers Server
        {
            get { return mGameServer.Answers; }
        }

        internal ViewService Views
        {
            get { return SGContext.Ins.GlobalInjector.GetObject<ViewService>(); }
        }

        public T Get<T>()
        {
            return SGContext.Ins.GlobalInjector.GetObject<T>();
        }

        /// <summary>
        /// Another player of the game server, as a second client makes one: its account logged in and its role created
        /// through the server's own answers (an account already there logs in again). Returns the session it asks on.
        /// </summary>
        public GameServer.Session Peer(string account, string name)
        {
            GameServer.Session peer = new GameServer.Session();
            Ask(peer, Assets.Src.SG.Server.Service.PlayerRemoteService.P_Login, account);
            Assert.Equal(0, Ask(peer, Assets.Src.SG.Server.Service.PlayerRemoteService.P_Create, name, 1).ResultCode);
            return peer;
        }

        /// <summary>The game server's answer to a request of that protocol asked on the peer's session.</summary>
        public Response Ask(GameServer.Session peer, int protocol, params object[] args)
        {
            Request request = new Request(protocol, null);
            foreach (object arg in args)
            {
                request.AddParam(arg);
            }
            return mGameServer.Answers.Answer(peer, request);
        }

        /// <summary>Waits until the view of that code (opened by the last call) has entered, and returns its id.</summary>
        public int WaitEntered(string code)
        {
            BootedGame.StepUntil(() => Opened.ContainsKey(code), code + " opened");
            int id = Opened[code];
            Job entered = Views.WaitViewState(id, Assets.Src.Core.Framework.ViewState.ENTRYED).RunAsJob();
            BootedGame.StepUntil(() => entered.Finished, code + " entered");
            return id;
        }

        /// <summary>Clicks the named button and waits until the view of that code (a new one) has entered.</summary>
        public int Click(string button, string code)
        {
            Opened.Remove(code);
            Assert.StartsWith("clicked", Commands.Run("click " + button));
            return WaitEntered(code);
        }

        /// <summary>Closes the views (topmost first) and waits until HOME's panel shows again.</summary>
        public void CloseBackHome(params int[] ids)
        {
            foreach (int id in ids)
            {
                Close(id);
            }
            BootedGame.StepUntil(() => GameObject.Find("HomePanel") != null, "HOME shown again");
        }

        public void Close(int id)
        {
            if (Views.CheckViewActive(id))
            {
                Views.CloseView(id);
            }
            WaitClosed(id);
        }

        public void WaitClosed(int id)
        {
            BootedGame.StepUntil(() => !Views.CheckViewActive(id), "view " + id + " closed");
        }

        /// <summary>Waits until the normal shop that the start reads at its end is read (on the ASSISTANT worker in one go:
        /// once it began, a later job there follows it).</summary>
        public void WaitNormalShop()
        {
            Assets.Src.SG.M.MShop.ShopService shop = Get<Assets.Src.SG.M.MShop.ShopService>();
            BootedGame.StepUntil(() => shop.HasShopGoodsList(Assets.Src.SG.Server.Enum.ShopType.NORMAL), "the normal shop");
            Job after = JobCenter.Ins.RunJob(Nothing(), "ASSISTANT");
            BootedGame.StepUntil(() => after.Finished, "the normal shop read");
        }

        private static IEnumerator<Yieldable> Nothing()
        {
            yield break;
        }

        /// <summary>Ends a building's running upgrade or build (a task on the server's clock) at once, as a sycee speed-up does.</summary>
        public void SpeedUpBuilding(Assets.Src.SG.M.MBuilding.Domain.Building building)
        {
            Assets.Src.SG.M.MBuilding.BuildingService bs = Get<Assets.Src.SG.M.MBuilding.BuildingService>();
            BootedGame.StepUntil(() => bs.HasUpgradeBuilding(building.ID), "the upgrade running");
            bs.SpeedUp(bs.GetBuildingBuildQueue(building.ID).ID, Assets.Src.SG.Server.Enum.BuildingSpeedType.SYCEE);
        }

        /// <summary>Waits until a FLOAT saying text shows (floats queued by earlier steps may show first); returns its id.</summary>
        public int WaitFloat(string text)
        {
            int id = 0;
            BootedGame.StepUntil(() => Opened.TryGetValue("FLOAT", out id) && Views.CheckViewActive(id)
                && (string)ViewDataOf<Assets.Src.SG.M.MCommon.Float.FloatViewData>(id).Desc == text, "the float " + text);
            return id;
        }

        /// <summary>The view data of type T that the open view of that id holds (the view's or its presenter's field).</summary>
        public T ViewDataOf<T>(int viewID)
        {
            BindingFlags all = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            object node = ((IDictionary)typeof(ViewService).GetField("mViewMap", all).GetValue(Views))[viewID];
            object view = node.GetType().GetProperty("Value").GetValue(node);
            FieldInfo presenterField = null;
            for (Type t = view.GetType(); presenterField == null && t != null; t = t.BaseType)
            {
                presenterField = t.GetField("mPresenter", all);
            }
            foreach (object holder in new[] { view, presenterField.GetValue(view) })
            {
                for (Type t = holder.GetType(); t != null; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(all))
                    {
                        if (f.FieldType == typeof(T))
                        {
                            return (T)f.GetValue(holder);
                        }
                    }
                }
            }
            throw new InvalidOperationException("no " + typeof(T).Name + " in view " + viewID);
        }

        public void Dispose()
        {
            foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            {
                UnityEngine.Object.Destroy(root);
            }
            Engine.Step();
            SuperSDKAPIForUnity.Reset();
            mPlatform.Dispose();
            mGameServer.Dispose();
        }
    }
}
