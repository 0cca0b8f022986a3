using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWarehouseReserve;
using Assets.Src.SG.M.MWarehouseReserve.View;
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
            Commands.Run("click WarehouseReserveEntry");
            int id = mGame.WaitEntered("WAREHOUSE_RESERVE");
            WRViewData vd = mGame.ViewDataOf<WRViewData>(id);
            // the presenter refreshes the capacities on the ASSISTANT worker first
            BootedGame.StepUntil(() => ((string)vd.Desc).Length > 0, "the warehouse described");
            Assert.Equal("Warehouse reserve desc: 0", (string)vd.Desc);
            // WAREHOUSE_SHOW_RES_LIST=GOLD,IRON,WOOD,FOOD,SILVER, each 10000 of at most 100000 as the server starts them
            IList<Assets.Src.SG.M.MResources.Domain.Resource> list = mGame.Get<WRService>().GetWarehouseResList();
            Assert.Equal(new[] { "元宝", "铁矿", "木材", "粮食", "银两" }, list.Select(r => r.Model.Name).ToArray());
            Assert.All(list, r => Assert.Equal("10000/100000", r.NumberAndMaxNumberStr));
            mGame.Close(id);
        }
    }
}
