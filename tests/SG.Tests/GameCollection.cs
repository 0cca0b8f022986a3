using System;
using System.IO;
using Xunit;

// The game's state is process-wide (SGContext.Ins, JobCenter.Ins, the engine's scene): collections run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SG.Tests
{
    // Tests touching the process-wide game state (SGContext.Ins, JobCenter.Ins, FFIOC, EventHelper) run one at a time.
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection : ICollectionFixture<GameDataFolder>
    {
    }

    // The Game tests' own data folder (PlayerPrefs, device id), new for each run, set before the engine stand-in first
    // reads SG_DATA_DIR: what a Player left in ~/.sg-client (e.g. DEV_GAME_ENTRY_KEY) must not steer the tests.
    public class GameDataFolder
    {
        public GameDataFolder()
        {
            Environment.SetEnvironmentVariable("SG_DATA_DIR", Path.Combine(Path.GetTempPath(), "sg-tests-" + Guid.NewGuid().ToString("N")));
        }
    }
}
