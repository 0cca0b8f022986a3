using Player;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ManufactureTests
    {
        private const int STREN_STONE = 1055080001;
        private const int MANUFACTURER_PRODUCER = 1061000001;

        private readonly GameAtHome mGame;

        public ManufactureTests(GameAtHome game)
        {
            mGame = game;
        }

        // A tap on the manufacturer in the city (the WORLD view the start opens) opens MANUFACTURE on its produce tab,
        // listing the producible goods (GOO$stren_stone); a row's ProduceBtn opens MANUFATURE_PRODUCE on it, whose
        // SureBtn sends the produce to the manufacturer's producer (GPR$manufacturer) and closes it.
        [Fact]
        public void TappingTheManufacturerOpensManufactureWhichProduces()
        {
            // what the manufacturer produces is read on the ASSISTANT worker when the start ends
            Assets.Src.SG.M.MManufacture.ManufactureService ms = mGame.Get<Assets.Src.SG.M.MManufacture.ManufactureService>();
            SG.Tests.Common.BootedGame.StepUntil(delegate
            {
                try
                {
                    return ms.HasProducibleGoods(STREN_STONE);
                }
                catch (System.NullReferenceException)
                {
                    return false; // not read yet
                }
            }, "the producible goods");
            int id = mGame.Click("Building_MANUFACTURER(Clone)/Building", "MANUFATURE");
            Assert.Equal("Manufacture title", Commands.FindActive("curtainpanel/Title").GetComponent<Text>().text);
            Assert.NotNull(Commands.FindActive("ManufacturePanel/TabContent1"));
            Assert.Null(Commands.FindActive("ManufacturePanel/TabContent0"));
            Assert.Equal("<color=#00FF00FF>强化石[]</color>", Commands.FindActive("ScrollViewPanel/ItemTemplate/NameText").GetComponent<Text>().text);
            int produce = mGame.Click("ScrollViewPanel/ItemTemplate/ProduceBtn", "MANUFATURE_PRODUCE");
            Assert.Equal("01m00s", Commands.FindActive("ManufactureProducePanel/TimeDescText").GetComponent<Text>().text);
            // its amount Slider (1 to the model's maxProduceNum, 10) dragged half way: 5 stones, 5 minutes
            Assert.StartsWith("scrolled", Commands.Run("scroll SliderPanel/Slider 0.5"));
            Text sliderDesc = Commands.FindActive("ManufactureProducePanel/SliderDescText").GetComponent<Text>();
            SG.Tests.Common.BootedGame.StepUntil(() => sliderDesc.text == "Manufacture produce total time desc: 05m00s/5", "5 stones to produce");
            Assets.Src.SG.M.MProduction.ProductionService ps = mGame.Get<Assets.Src.SG.M.MProduction.ProductionService>();
            Assert.StartsWith("clicked", Commands.Run("click ManufactureProducePanel/SureBtn"));
            mGame.WaitClosed(produce);
            // the game server runs it on its clock: MANUFATURE turns to its tasks tab, showing the stones in production
            SG.Tests.Common.BootedGame.StepUntil(() => ps.CheckInProduction(MANUFACTURER_PRODUCER)
                && System.Linq.Enumerable.Any(ps.GetProducer(MANUFACTURER_PRODUCER).GetAllTasks(), t => t.HasProduct(STREN_STONE) && t.TotalNumber == 5), "the production of 5 running");
            SG.Tests.Common.BootedGame.StepUntil(() => Commands.FindActive("ManufacturePanel/TabContent2") != null, "the tasks tab");
            mGame.CloseBackHome(id);
        }

        // A production while the producer is busy is refused with the client's PRODUCER_MAX_NUM_ERROR_CODE (its prompt),
        // not a bare code.
        [Fact]
        public void ABusyProducerRefusesWithTheCodeTheClientPrompts()
        {
            GameServer.Session peer = mGame.Peer("busy-maker", "工匠");
            int producer = 1061000001, stone = 1055080001;
            Assert.Equal(0, mGame.Ask(peer, Assets.Src.SG.Server.Service.ProduceRemoteService.P_Produce, producer, stone, 1).ResultCode);
            Assert.Equal((int)Assets.Src.Core.Common.Local.Ins["PRODUCER_MAX_NUM_ERROR_CODE"],
                mGame.Ask(peer, Assets.Src.SG.Server.Service.ProduceRemoteService.P_Produce, producer, stone, 1).ResultCode);
        }
    }
}
