using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class BarracksTests
    {
        private readonly GameAtHome mGame;

        public BarracksTests(GameAtHome game)
        {
            mGame = game;
        }

        // HOME's BarrackEntry opens BARRACKS on its produce tab, listing the soldiers it can produce (盾兵, 枪兵; not
        // 骑兵, 弓兵); a row's ProduceBtn opens BARRACKS_PRODUCE for that soldier, at most 100 for 10 food each.
        [Fact]
        public void BarrackEntryListsTheProducibleSoldiersAndARowsProduceBtnOpensItsProduction()
        {
            int id = mGame.Click("BarrackEntry", "BARRACKS");
            string list = Commands.Tree();
            Assert.NotNull(Commands.FindActive("TabContent1/ScrollViewPanel"));
            Assert.Contains("\"<color=#FFFFFFFF>盾兵</color>\"", list);
            Assert.Contains("\"<color=#FFFFFFFF>枪兵</color>\"", list);
            Assert.DoesNotContain("骑兵", list);

            int produce = mGame.Click("TabContent1/ScrollViewPanel/ItemTemplate/ProduceBtn", "BARRACKS_PRODUCE");
            Assert.Equal("<color=#FFFFFFFF>枪兵</color>", Commands.FindActive("BarracksProducePanel/NameText").GetComponent<Text>().text);
            Assert.Contains("\"<color=#00FF00FF>1K</color>\"", Commands.Tree());
            mGame.Close(produce);
            mGame.CloseBackHome(id);
        }
    }
}
