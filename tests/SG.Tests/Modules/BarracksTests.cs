using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MBarracks.View;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Player;
using SG.Tests.Common;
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

        // An owned soldier's InfoBtn (on BARRACKS_PRODUCE of 盾兵, the start's 600) opens BARRACKS_SOLDIER_INFO: its attack,
        // HP and load are its SOL$pavise model's capacities, as the server supplies them.
        [Fact]
        public void AnOwnedSoldiersInfoShowsItsModelsCapacities()
        {
            int id = mGame.Click("BarrackEntry", "BARRACKS");
            int produce = mGame.Click("TabContent1/ScrollViewPanel/ItemTemplate#2/ProduceBtn", "BARRACKS_PRODUCE");
            int info = mGame.Click("InfoBtn", "BARRACKS_SOLDIER_INFO");
            BarracksSoldierInfoViewData vd = mGame.ViewDataOf<BarracksSoldierInfoViewData>(info);
            Assert.Equal("<color=#FFFFFFFF>盾兵</color>", (string)vd.SoldierName);
            Assert.True(mGame.Get<BarracksService>().GetSoldier(1080000001).Number > 0);
            string[] basic = { "攻击 8", "生命上限 150", "负重 5" };
            for (int i = 0; i < basic.Length; i++)
            {
                Assert.Equal(basic[i], vd.BasicCapacityList.DataList[i].CapacityName.Value + " " + vd.BasicCapacityList.DataList[i].CapacityValueStr.Value);
            }
            mGame.Close(info);
            mGame.Close(produce);
            mGame.CloseBackHome(id);
        }

        // BARRACKS_PRODUCE's SureBtn produces the soldiers as a task on the server's clock (a soldier a second, the
        // SoldierDTO's produce time): the food is taken at once, the soldiers come when the task ends (here at once: the
        // task row's SpeedUpBtn opens SPEED_UP, whose SpeedUpBtn pays sycee for it).
        [Fact]
        public void SureBtnProducesTheSoldiersWhenTheTaskEnds()
        {
            const int BARRACKS_PRODUCER = 1075000001;
            Soldier lancer = mGame.Get<BarracksService>().GetSoldier(1080000002);
            ResourcesService resources = mGame.Get<ResourcesService>();
            ProductionService production = mGame.Get<ProductionService>();
            long food = resources.GetResourceNum(ResourcesType.FOOD);
            long before = lancer.Number;
            Assert.Equal(1000, lancer.BasicProduceTime);
            int id = mGame.Click("BarrackEntry", "BARRACKS");
            int produce = mGame.Click("TabContent1/ScrollViewPanel/ItemTemplate/ProduceBtn", "BARRACKS_PRODUCE");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            BootedGame.StepUntil(() => production.CheckInProduction(BARRACKS_PRODUCER), "the production running");
            Assert.Equal(food - 100 * 10, resources.GetResourceNum(ResourcesType.FOOD));
            int speedUp = mGame.Click("TabContent2/ScrollViewPanel/ItemTemplate/SpeedUpBtn", "SPEED_UP");
            Assert.StartsWith("clicked", Commands.Run("click SpeedUpBtn"));
            BootedGame.StepUntil(() => !production.CheckInProduction(BARRACKS_PRODUCER), "the production ended");
            BootedGame.StepUntil(() => lancer.Number == before + 100, "the soldiers counted");
            mGame.Close(speedUp);
            mGame.Close(produce);
            mGame.CloseBackHome(id);
        }

        // The task row's CancelBtn, confirmed, cancels the production: the producer is idle again, no soldiers come and
        // the food is given back.
        [Fact]
        public void ACancelledProductionGivesItsFoodBack()
        {
            Soldier lancer = mGame.Get<BarracksService>().GetSoldier(1080000002);
            ResourcesService resources = mGame.Get<ResourcesService>();
            ProductionService production = mGame.Get<ProductionService>();
            long food = resources.GetResourceNum(ResourcesType.FOOD);
            long before = lancer.Number;
            int id = mGame.Click("BarrackEntry", "BARRACKS");
            int produce = mGame.Click("TabContent1/ScrollViewPanel/ItemTemplate/ProduceBtn", "BARRACKS_PRODUCE");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            BootedGame.StepUntil(() => production.CheckInProduction(1075000001), "the production running");
            Assert.Equal(food - 100 * 10, resources.GetResourceNum(ResourcesType.FOOD));
            int confirm = mGame.Click("TabContent2/ScrollViewPanel/ItemTemplate/CancelBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.FOOD) == food, "the food given back");
            BootedGame.StepUntil(() => !production.CheckInProduction(1075000001), "the producer idle"); // pushed after the food
            Assert.Equal(before, lancer.Number);
            mGame.Close(confirm);
            mGame.Close(produce);
            mGame.CloseBackHome(id);
        }

        // A production the player can't afford is refused: here the server keeps less food than the client shows; it
        // answers what is short, which the client floats, and nothing is produced.
        [Fact]
        public void AProductionWithTooLittleFoodIsRefused()
        {
            GameServer.PlayerRecord kept = mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME);
            long food = kept.Resources[(int)ResourcesType.FOOD];
            kept.Resources[(int)ResourcesType.FOOD] = 5;
            int id = mGame.Click("BarrackEntry", "BARRACKS");
            int produce = mGame.Click("TabContent1/ScrollViewPanel/ItemTemplate/ProduceBtn", "BARRACKS_PRODUCE");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            int refused = mGame.WaitFloat("粮食不足");
            Assert.False(mGame.Get<ProductionService>().CheckInProduction(1075000001));
            Assert.Equal(5, kept.Resources[(int)ResourcesType.FOOD]);
            kept.Resources[(int)ResourcesType.FOOD] = food;
            mGame.Close(refused);
            mGame.Close(produce);
            mGame.CloseBackHome(id);
        }
    }
}
