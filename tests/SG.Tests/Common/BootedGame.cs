using System;
using System.Diagnostics;
using Assets.Src.SG.System;
using UnityEngine;

namespace SG.Tests.Common
{
    /// <summary>
    /// The game as the engine starts it: the Player's scene 0 built, SGGame waking and booting, stepped until
    /// Bootstrap starts (SystemModule's services started, HeadModule, every module of ModuleOutline and TailModule
    /// configured). Bootstrap then waits for the channel SDK, which is not brought up here.
    /// Disposing destroys the scene: SGGame.OnDestroy stops the services and disposes SGContext and JobCenter.
    /// </summary>
    public sealed class BootedGame : IDisposable
    {
        private volatile bool mBootStarted;

        public BootedGame()
        {
            Player.Scene.Build();
            StepUntil(() => EventHelper.Ins != null && SGContext.Ins.SystemModules.Count > 0, "SystemModule services started");
            EventHelper.Ins.Get<SystemEventGroup>().onBootStart.AddHandler(b => mBootStarted = true);
            StepUntil(() => mBootStarted, "Bootstrap started");
        }

        /// <summary>Steps frames until done: at most maxFrames frames, and 90 s while other workers run on their threads.</summary>
        public static void StepUntil(Func<bool> done, string what, int maxFrames = int.MaxValue)
        {
            Stopwatch watch = Stopwatch.StartNew();
            for (int frames = 0; !done(); frames++)
            {
                if (frames >= maxFrames || watch.Elapsed.TotalSeconds > 90)
                {
                    throw new TimeoutException("the game never reached: " + what);
                }
                Engine.Step();
                System.Threading.Thread.Yield();
            }
        }

        public void Dispose()
        {
            foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            {
                UnityEngine.Object.Destroy(root);
            }
            Engine.Step();
        }
    }
}
