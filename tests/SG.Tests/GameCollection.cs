using Xunit;

namespace SG.Tests
{
    // Tests touching the process-wide game state (SGContext.Ins, JobCenter.Ins, FFIOC, EventHelper) run one at a time.
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection
    {
    }
}
