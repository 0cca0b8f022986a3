using System.Linq;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class CommonTests
    {
        private readonly GameAtHome mGame;

        public CommonTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void FloatsShowOneAtATimeInTheirOrderAndSkipBlankTexts()
        {
            // floats asked before (by other jobs) may still be queued: wait 2 s with none opening
            int last = -1;
            int quiet = 0;
            BootedGame.StepUntil(delegate
            {
                int id;
                mGame.Opened.TryGetValue("FLOAT", out id);
                quiet = id == last ? quiet + 1 : 0;
                last = id;
                return quiet > 120;
            }, "no float pending", 3600);
            mGame.Opened.Remove("FLOAT");

            FloatService floats = mGame.Get<FloatService>();
            floats.Float("first float");
            floats.Float(string.Empty);
            floats.Float("second float");
            int first = mGame.WaitEntered("FLOAT");
            Assert.Contains("\"first float\"", Player.Commands.Tree());
            int frames = 0;
            BootedGame.StepUntil(() => { frames++; return mGame.Opened["FLOAT"] != first; }, "the next float", 600);
            // the next one shown is the second text (the blank one is skipped), COMMON_FLOAT_TIME = 1.5 s later
            Assert.True(frames >= 80, frames + " frames");
            int second = mGame.WaitEntered("FLOAT");
            Assert.Contains("\"second float\"", Player.Commands.Tree());
            Engine.Step(300);
            Assert.False(mGame.Views.CheckViewActive(second));
        }

        // A strengthening refused for want of silver (the server keeps less than it costs) opens MORE_GOODS_USED
        // (ErrorCodeService) with what gives the silver lacking: RES$silver's goods, SGO$silver_1000 (银两包).
        [Fact]
        public void AStrengtheningRefusedForSilverOpensTheSilversGoods()
        {
            EquipService equips = mGame.Get<EquipService>();
            mGame.WaitNormalShop();
            if (equips.EquipList.Count == 0)
            {
                // the stored equips decomposed by EquipTests: ten chips compose a weapon
                mGame.Get<ShopService>().BuyShopGoods(ShopType.NORMAL, 1117000012, 10);
                BootedGame.StepUntil(() => mGame.Get<PackagesService>().GetGoodsNum(1055060001) == 10, "the chips bought");
                equips.ComposeEquip(1055060001);
                BootedGame.StepUntil(() => equips.EquipList.Count > 0, "a weapon composed");
            }
            GameServer.PlayerRecord kept = mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME);
            long silver = kept.Resources[(int)ResourcesType.SILVER];
            kept.Resources[(int)ResourcesType.SILVER] = 0;
            mGame.Opened.Remove("MORE_GOODS_USED");
            equips.StrenEquip(equips.EquipList.First().ID, null);
            int more = mGame.WaitEntered("MORE_GOODS_USED");
            kept.Resources[(int)ResourcesType.SILVER] = silver;
            Assert.Contains("NameText [active] \"银两包\"", Player.Commands.Tree());
            mGame.Close(more);
        }
    }
}
