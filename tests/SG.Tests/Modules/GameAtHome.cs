using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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
    /// signed in, GAME_ENTRY's EnterButton clicked, the role created and named on CREATE_ROLE, the game data loaded and HOME entered.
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
            // the view offers random names first (made on the ASSISTANT worker): wait until they stop coming
            InputField nameInput = GameObject.Find("nameInput").GetComponent<InputField>();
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
            Commands.Run("type nameInput " + ROLE_NAME);
            Commands.Run("click EnterBtn");
            BootedGame.StepUntil(() => mBootFinished, "the end of the start");
        }

        internal ViewService Views
        {
            get { return SGContext.Ins.GlobalInjector.GetObject<ViewService>(); }
        }

        public T Get<T>()
        {
            return SGContext.Ins.GlobalInjector.GetObject<T>();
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
