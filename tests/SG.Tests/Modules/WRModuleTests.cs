using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MWarehouseReserve;
using Assets.Src.SG.M.MWarehouseReserve.View;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Common;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class WRModuleTests
    {
        private readonly GameAtHome mGame;

        public WRModuleTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void WarehouseEntryOpensTheWarehouseOfTheServersResources()
        {
            int id = mGame.Click("WarehouseReserveEntry", "WAREHOUSE_RESERVE");
            WRViewData vd = mGame.ViewDataOf<WRViewData>(id);
            // the presenter refreshes the capacities on the ASSISTANT worker first
            BootedGame.StepUntil(() => ((string)vd.Desc).Length > 0, "the warehouse described");
            Assert.Equal("Warehouse reserve desc: 0", (string)vd.Desc);
            // WAREHOUSE_SHOW_RES_LIST=GOLD,IRON,WOOD,FOOD,SILVER, each 10000 of at most 100000 as the server starts them
            IList<Assets.Src.SG.M.MResources.Domain.Resource> list = mGame.Get<WRService>().GetWarehouseResList();
            Assert.Equal(new[] { "元宝", "铁矿", "木材", "粮食", "银两" }, list.Select(r => r.Model.Name).ToArray());
            Assert.All(list, r => Assert.EndsWith("/100000", r.NumberAndMaxNumberStr)); // other tests spend and gain them
            mGame.CloseBackHome(id);
        }

        // A resource row's AddBtn (wood: the third row's) opens MORE_GOODS_USED with the shop goods
        // its RES$ model names (RES$wood: SGO$wood_1000); Operation1Btn buys one for its gold after the confirm box, then
        // the row's OperationBtn uses it for 1000 wood.
        [Fact]
        public void AResourcesAddBtnBuysAndUsesItsGoods()
        {
            ResourcesService resources = mGame.Get<ResourcesService>();
            long wood = resources.GetResourceNum(ResourcesType.WOOD);
            long gold = resources.GetResourceNum(ResourcesType.GOLD);
            mGame.WaitNormalShop();
            int id = mGame.Click("WarehouseReserveEntry", "WAREHOUSE_RESERVE");
            BootedGame.StepUntil(() => Commands.FindActive("ItemTemplate/AddBtn") != null, "the resources listed");
            int more = mGame.Click("ItemTemplate/AddBtn#3", "MORE_GOODS_USED");
            Assert.Contains("NameText [active] \"木材包\"", Commands.Tree());
            int box = mGame.Click("ItemTemplate/Operation1Btn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(box);
            BootedGame.StepUntil(() => Commands.FindActive("ItemTemplate/OperationBtn") != null, "the goods bought");
            Assert.Equal(gold - 10, resources.GetResourceNum(ResourcesType.GOLD));
            Assert.StartsWith("clicked", Commands.Run("click ItemTemplate/OperationBtn"));
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.WOOD) == wood + 1000, "the goods used");
            mGame.CloseBackHome(more, id);
        }
    }
}
