using Assets.Src.SG.M.MProduction;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ProductionModuleTests
    {
        private readonly GameAtHome mGame;

        public ProductionModuleTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheBarracksTaskQueueIsFullAtItsMaximumForEveryVipLevel()
        {
            ProductionService ps = mGame.Get<ProductionService>();
            // SPR$barracks: taskNumFx "return 1", nextOpenTaskVipFx "return num"
            Assert.Equal(1, ps.GetProducerMaxTaskNum());
            Assert.Equal(1, ps.GetNextOpenTaskNumVipLevel());

            // at VIP 0 the queue already has the most tasks any VIP level gets: the prompt says so, not "recharge"
            ps.ShowMaxProducerTaskPrompt();
            int id = mGame.WaitFloat("Errorcode 1075004");
            mGame.Close(id);
        }
    }
}
