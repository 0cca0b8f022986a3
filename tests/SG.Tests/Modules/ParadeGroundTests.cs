using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Player;
using SG.Tests.Common;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ParadeGroundTests
    {
        private readonly GameAtHome mGame;

        public ParadeGroundTests(GameAtHome game)
        {
            mGame = game;
        }

        // A tap on the parade ground in the city opens PARADE_GROUND on its building tab with its level.
        [Fact]
        public void TappingTheParadeGroundOpensIt()
        {
            int id = mGame.Click("Building_PARADE_GROUND(Clone)/Building", "PARADE_GROUND");
            Assert.Equal("校场Lv.1", Commands.FindActive("ParadeGroundPanel/TabContent0/BuildingUpgradePanel(Clone)/SingleUpgradeContainer/NameText").GetComponent<Text>().text);
            mGame.CloseBackHome(id);
        }

        // The transform tab lists the soldiers that transform (骑兵, 弓兵: transformable SOL$ models); the archer row's
        // ProduceBtn opens BARRACKS_PRODUCE, whose SureBtn transforms on the parade ground's producer (SPR$parade_ground):
        // a lancer (ten produced first, as BARRACKS_PRODUCE's SureBtn would) and 10 iron an archer (its
        // SOLDIER_TRANSFORM_NORMAL plan) taken at once, the archers counted when the task ends (here at once: the task
        // row's SpeedUpBtn opens SPEED_UP, whose SpeedUpBtn pays sycee for it).
        [Fact]
        public void ASoldierIsTransformedOnTheTransformTab()
        {
            const int BARRACKS_PRODUCER = 1075000001;
            const int PARADE_GROUND_PRODUCER = 1075000650;
            BarracksService barracks = mGame.Get<BarracksService>();
            Soldier lancer = barracks.GetSoldier(1080000002);
            Soldier archer = barracks.GetSoldier(1080000004);
            ResourcesService resources = mGame.Get<ResourcesService>();
            ProductionService production = mGame.Get<ProductionService>();
            long lancers = lancer.Number + 10;
            production.Produce(BARRACKS_PRODUCER, lancer.ItemID, 10);
            BootedGame.StepUntil(() => production.CheckInProduction(BARRACKS_PRODUCER), "the lancers produced");
            production.SpeedUp(BARRACKS_PRODUCER, ProduceSpeedType.SOLDIER_PRODUCE_SPEED_UP_SYCEE);
            BootedGame.StepUntil(() => lancer.Number == lancers && !production.CheckInProduction(BARRACKS_PRODUCER), "the lancers counted");
            long iron = resources.GetResourceNum(ResourcesType.IRON);
            long archers = archer.Number;
            int id = mGame.Click("Building_PARADE_GROUND(Clone)/Building", "PARADE_GROUND");
            Assert.StartsWith("clicked", Commands.Run("click Tabbar(Clone)/TabList/ItemTemplate#3"));
            Assert.Contains("\"<color=#FFFFFFFF>骑兵</color>\"", Commands.Tree());
            int produce = mGame.Click("TabContent1/ScrollViewPanel/ItemTemplate/ProduceBtn", "BARRACKS_PRODUCE");
            Assert.Equal("<color=#FFFFFFFF>弓兵</color>", Commands.FindActive("BarracksProducePanel/NameText").GetComponent<Text>().text);
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            BootedGame.StepUntil(() => production.CheckInProduction(PARADE_GROUND_PRODUCER), "the transform running");
            int number = production.GetProducer(PARADE_GROUND_PRODUCER).GetTaskInProduction().TotalNumber;
            Assert.True(number > 0);
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.IRON) == iron - 10 * number, "the iron taken");
            BootedGame.StepUntil(() => lancer.Number == lancers - number, "the lancers taken");
            int speedUp = mGame.Click("TabContent2/ScrollViewPanel/ItemTemplate/SpeedUpBtn", "SPEED_UP");
            Assert.StartsWith("clicked", Commands.Run("click SpeedUpBtn"));
            BootedGame.StepUntil(() => !production.CheckInProduction(PARADE_GROUND_PRODUCER), "the transform ended");
            BootedGame.StepUntil(() => archer.Number == archers + number, "the archers counted");
            Assert.Equal(lancers - number, lancer.Number);
            mGame.Close(speedUp);
            mGame.Close(produce);
            mGame.CloseBackHome(id);
        }
    }
}
