using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Lua
{
    /// <summary>
    /// The game's Lua formulas (item models' numFx/fx) evaluated by LuaUtils.RunFx on the LuaService that
    /// SystemModule starts in SGGame.StartBoot.
    /// </summary>
    [Collection("Game")]
    public class LuaFormulaTests : IClassFixture<BootedGame>
    {
        // An item model as the game data ships it: formulas URL-escaped (numFxEncoded), read by JsonUtility.
        private static GoodsModel Goods(string awardJson)
        {
            return JsonUtility.FromJson<GoodsModel>(
                "{\"itemID\":3001,\"alias\":\"GOODS_BOX\",\"name\":\"Box\",\"height\":7,\"awards\":[" + awardJson + "]}");
        }

        [Fact]
        public void AwardNumberIsWhatTheModelsLuaFormulaComputes()
        {
            // self.Height goes through the generated Lua_..._GoodsModel binding, self.ItemID through its base class
            string fx = Uri.EscapeDataString("return self.Height * lv + self.ItemID % 1000");
            GoodsModel goods = Goods("{\"itemID\":5,\"numFx\":\"" + fx + "\",\"numFxEncoded\":true}");

            long number = goods.Awards[0].CountNumber(goods, new Dictionary<string, object> { { "lv", 4 } });

            Assert.Equal(7 * 4 + 1, number);
        }

        [Fact]
        public void FormulaBranchesOfRunFx()
        {
            // no numFx: the model's fixed number, Lua not asked
            GoodsModel fixedAward = Goods("{\"itemID\":5,\"num\":12,\"numFx\":\"\"}");
            Assert.Equal(12L, fixedAward.Awards[0].CountNumber(fixedAward));

            // a formula without parameters, plain (not encoded)
            Assert.Equal(42, "return 6 * 7".RunFxGetInt(null));

            // a string result (as TextUtil/NoticeModel read names and texts from formulas)
            Assert.Equal("icon_3001", "return 'icon_' .. id".RunFx<string>(new Dictionary<string, object> { { "id", 3001 } }));

            // a demand's expected value (DemandModel.CountExpectValue hands currValue, item, self): a nil item keeps self in place
            DemandModel demand = JsonUtility.FromJson<DemandModel>(
                "{\"itemID\":1,\"demandType\":\"COST_DEMAND_GE\",\"fx\":\"return math.floor(currValue * 1.5) + self.Height\"}");
            GoodsModel goods = Goods("");
            Assert.Equal(15L + 7L, demand.CountExpectValue(10, null, goods));
        }
    }
}
