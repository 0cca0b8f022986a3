/*
 * Checks that the start fetches a resource package from a local CDN and unpacks it before the game
 * entry shows. The prefs name the CDN's address and list one package, version 1 of size 512. The
 * test builds the player scene and records every view that opens. By the time GAME_ENTRY opens,
 * RES_UPDATE must have opened and closed, and update1.txt must hold the package's text. A second
 * test runs the CDN as its own dotnet process and expects it to exit with code 0 after a SIGTERM.
 */
using System.Collections.Generic;
using System.IO;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using SG.Tests.Common;
using SuperSDKPlugin;
using UnityEngine;
using Xunit;

namespace SG.Tests.Start
{
    // The start updates the game's resources from the resource CDN (its stand-in on 127.0.0.1) before it
    // signs in: the package the prefs list above the game's resource version is downloaded with RES_UPDATE's progress
    // and unpacked into the game's resource folder.
    [Collection("Game")]
    public class ResUpdateTests
    {
        [Fact]
        public void StartDownloadsTheListedPackageWithItsProgressAndGoesOnToTheGameEntry()
        {
            CdnServer.Server cdn = new CdnServer.Server();
            cdn.Start(0);
            System.IDisposable platform = Player.StandIns.Start(delegate { });
            string resDir = Path.Combine(Application.streamingAssetsPath, "res");
            string unpacked = Path.Combine(resDir, "update1.txt");
            // Deleting the file first means the check on its text can only pass on a file unpacked
            // by this run.
            File.Delete(unpacked);
            PlayerPrefs.SetString("RES_CDN_KEY", "http://127.0.0.1:" + cdn.Port);
            PlayerPrefs.SetString("INFO_" + resDir, "{\"packages\":[{\"ver\":1,\"size\":512}]}");
            Dictionary<string, int> opened = new Dictionary<string, int>();
            // EventHelper.Ins can still hold an instance from an earlier test, so the wait is for
            // a new one rather than for any non-null value.
            EventHelper before = EventHelper.Ins;
            try
            {
                Player.Scene.Build();
                BootedGame.StepUntil(() => EventHelper.Ins != before, "the game's EventHelper");
                // Only the latest view id is kept for each code, so a view that opens again
                // overwrites the earlier id.
                EventHelper.Ins.Get<SystemEventGroup>().onViewOpened.AddHandler((vs, code, id) => { opened[code] = id; });
                BootedGame.StepUntil(() => opened.ContainsKey("GAME_ENTRY"), "GAME_ENTRY");

                Assert.True(opened.ContainsKey("RES_UPDATE"));
                Assert.False(SGContext.Ins.GlobalInjector.GetObject<ViewService>().CheckViewActive(opened["RES_UPDATE"]));
                Assert.StartsWith("资源更新包 update1", File.ReadAllText(unpacked));
            }
            finally
            {
                // Unity destroys objects at the end of a frame, so one Engine.Step follows before
                // the prefs and the file are removed.
                foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
                {
                    Object.Destroy(root);
                }
                Engine.Step();
                PlayerPrefs.DeleteKey("RES_CDN_KEY");
                PlayerPrefs.DeleteKey("INFO_" + resDir);
                File.Delete(unpacked);
                SuperSDKAPIForUnity.Reset();
                platform.Dispose();
                cdn.Dispose();
            }
        }

        // Run on its own, the CDN stand-in serves until it is asked to stop (Ctrl+C, or SIGTERM as here), then ends.
        [Fact]
        public void TheCdnRunOnItsOwnStopsOnAStopSignal()
        {
            // With port 0 the process picks its own port, and the assembly path is quoted in case
            // it holds spaces.
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + typeof(CdnServer.Program).Assembly.Location + "\" --port 0");
            start.RedirectStandardOutput = true;
            using (System.Diagnostics.Process cdn = System.Diagnostics.Process.Start(start))
            {
                try
                {
                    string line;
                    // A null line means the output ended before the serving line appeared, and the
                    // NotNull check then fails.
                    while ((line = cdn.StandardOutput.ReadLine()) != null && !line.StartsWith("CdnServer: serving", System.StringComparison.Ordinal))
                    {
                    }
                    Assert.NotNull(line);
                    System.Diagnostics.Process.Start("kill", "-TERM " + cdn.Id).WaitForExit();
                    Assert.True(cdn.WaitForExit(10000), "the CDN stopped");
                    Assert.Equal(0, cdn.ExitCode);
                }
                finally
                {
                    // Kills a process that is still running after a failed assertion, so it does
                    // not outlive the test.
                    if (!cdn.HasExited)
                    {
                        cdn.Kill();
                    }
                }
            }
        }
    }
}
