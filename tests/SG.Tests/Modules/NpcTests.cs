using Assets.Src.SG.M.MNpc;
using Assets.Src.SG.System;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class NpcTests
    {
        private readonly GameAtHome mGame;

        public NpcTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void AnNpcIsNamedByItsNameElseByItsItemModel()
        {
            NpcService npc = mGame.Get<NpcService>();
            Assert.Equal("黄巾", npc.GetName("黄巾", null, 1104000061));
            Assert.Equal(mGame.Get<ItemService>().GetItemModel<Assets.Src.Core.Framework.Domain.ItemModel>(1104000061).Name, npc.GetName(null, "", 1104000061));
            Assert.Equal(string.Empty, npc.GetName(null, null));
        }
    }
}
