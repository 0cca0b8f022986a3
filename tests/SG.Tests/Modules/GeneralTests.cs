using System.Linq;
using Assets.Src.SG.M.MGeneral.View;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Player;
using SG.Tests.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class GeneralTests
    {
        private readonly GameAtHome mGame;

        public GeneralTests(GameAtHome game)
        {
            mGame = game;
        }

        // GENERAL (opened as the grand council's and the missions' links open it) lists GeneralService's generals; its
        // second tab counts the general souls PackagesService holds; closing it brings HOME back.
        [Fact]
        public void TheGeneralViewsChipTabCountsTheGeneralSouls()
        {
            mGame.Opened.Remove("GENERAL");
            mGame.Get<SGViewFacade>().OpenGeneral(0);
            int id = mGame.WaitEntered("GENERAL");
            try
            {
                Assert.Null(GameObject.Find("HomePanel"));
                Engine.Step(5);
                // the first tab lists the player's generals, with the info line shown only when there are none
                Assert.Equal(mGame.Get<GeneralService>().GeneralList.Count == 0, GameObject.Find("InfoText") != null);

                Commands.Run("click TabList/ItemTemplate");
                Engine.Step(5);
                long souls = 0;
                foreach (var goods in mGame.Get<PackagesService>().GetGoodsList(GoodsType.MULT_GENERAL_SOUL))
                {
                    souls += goods.Number;
                }
                Assert.Equal("General chip num: " + souls, Commands.FindActive("GeneralPanel/ChipNumText").GetComponent<Text>().text);
                Assert.Null(GameObject.Find("InfoText"));
            }
            finally
            {
                mGame.Views.CloseView(id);
            }
            Engine.Step(5);
            Assert.False(mGame.Views.CheckViewActive(id));
            Assert.NotNull(GameObject.Find("HomePanel"));
        }

        // The chip tab's compose button of a general not recruited yet whose souls the player holds (the new player has
        // the second general's) recruits it for them: GeneralService lists it among the player's generals, and no
        // general is left both recruited and on the chip tab.
        [Fact]
        public void ComposingAGeneralOnTheChipTabRecruitsIt()
        {
            GeneralService generals = mGame.Get<GeneralService>();
            int count = generals.GeneralList.Count;
            mGame.Opened.Remove("GENERAL");
            mGame.Get<SGViewFacade>().OpenGeneral(1);
            int id = mGame.WaitEntered("GENERAL");
            Engine.Step(5);
            Assert.StartsWith("clicked", Commands.Run("click ComposeBtn"));
            BootedGame.StepUntil(() => generals.GeneralList.Count == count + 1, "the general recruited");
            Assert.DoesNotContain(generals.GeneralModelList, m => generals.HasGeneral(m.ItemID) && !generals.GetGeneral(m.ItemID).Unemployed);
            mGame.CloseBackHome(id);
        }
    
        // GENERAL_PROMOTE of the player's first general shows its power; its UpgradeStarBtn short of the general's souls
        // (star * 10) opens GENERAL_CHIP, whose TenBtn turns ten universal souls into the general's; with them
        // UpgradeStarBtn raises its star.
        [Fact]
        public void UniversalSoulsBecomeAGeneralsChipsThatRaiseItsStar()
        {
            GeneralService generals = mGame.Get<GeneralService>();
            PackagesService goods = mGame.Get<PackagesService>();
            const int GENERAL = 1089000001;
            long mult = goods.GetGoodsNum("GOO$general_soul_mult");
            long souls = goods.GetGoodsNum("GOO$general_soul_1");
            int star = generals.GetGeneral(GENERAL).Star;
            Assert.True(souls < 10 * star);
            mGame.Opened.Remove("GENERAL_PROMOTE");
            mGame.Get<SGViewFacade>().OpenGeneralPromote(GENERAL, 0);
            int promote = mGame.WaitEntered("GENERAL_PROMOTE");
            Assert.EndsWith(generals.GetGeneral(GENERAL).SinglePower.ToString(), mGame.ViewDataOf<GeneralPromoteViewData>(promote).Power.Value);
            Assert.True(generals.GetGeneral(GENERAL).SinglePower > 0);

            int chip = mGame.Click("UpgradeStarBtn", "GENERAL_CHIP");
            Assert.StartsWith("clicked", Commands.Run("click TenBtn"));
            BootedGame.StepUntil(() => goods.GetGoodsNum("GOO$general_soul_1") == souls + 10, "the chips composed");
            Assert.Equal(mult - 10, goods.GetGoodsNum("GOO$general_soul_mult"));
            mGame.Close(chip);

            Assert.StartsWith("clicked", Commands.Run("click UpgradeStarBtn"));
            BootedGame.StepUntil(() => generals.GetGeneral(GENERAL).Star == star + 1, "the star raised");
            Assert.Equal(souls + 10 - 10 * star, goods.GetGoodsNum("GOO$general_soul_1"));
            mGame.CloseBackHome(promote);
        }

        // GENERAL's HuntBtn opens GENERAL_BOX; its CoinBtn opens the general treasure for the coin's free time: the open
        // place gives general souls, the luck rises, and the coin's cost turns to silver with the time until the free
        // time is back (its producer's task).
        [Fact]
        public void TheGeneralBoxOpensForTheFreeCoinTime()
        {
            GeneralService generals = mGame.Get<GeneralService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            mGame.Opened.Remove("GENERAL");
            mGame.Get<SGViewFacade>().OpenGeneral(0);
            int general = mGame.WaitEntered("GENERAL");
            int box = mGame.Click("HuntBtn", "GENERAL_BOX");
            GeneralBoxViewData data = mGame.ViewDataOf<GeneralBoxViewData>(box);
            Assert.Equal(OpenGeneralTreasureType.FREE_COIN_OPEN, data.CoinType.Value);
            int luck = generals.Treasure.LuckNum;
            Assert.StartsWith("clicked", Commands.Run("click CoinBtn"));
            BootedGame.StepUntil(() => generals.Treasure.LuckNum == luck + 1
                && resources.GetResourceNum(ResourcesType.GENERAL_TREASURE_COIN_FREE_TIMES) == 0, "the free time spent");
            Assert.StartsWith("GOO$general_soul_", generals.AwardList.Single().Alias);
            BootedGame.StepUntil(() => data.CoinCost.Value.StartsWith("1000银两\nGeneral times info: "), "the coin's cost and time");
            Assert.Equal(OpenGeneralTreasureType.COIN_OPEN, data.CoinType.Value);
            // a closed place's row (GTP$place_2, the second row; #1 is the panel's own catcher) opens for its gold
            long gold = resources.GetResourceNum(ResourcesType.GOLD);
            int confirm = mGame.Click("GeneralBoxAward#3", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            BootedGame.StepUntil(() => generals.Treasure.PlaceList[1].Opened
                && resources.GetResourceNum(ResourcesType.GOLD) == gold - 100, "the place opened for its gold");
            mGame.CloseBackHome(box, general);
        }

        // The free coin open starts the free time's producer, which is no building's: the city looks for none when its
        // task ends.
        [Fact]
        public void TheFreeTimesProducerIsNoBuildings()
        {
            GameServer.Session peer = mGame.Peer("free-coin", "寻将者");
            Assert.Equal(0, mGame.Ask(peer, Assets.Src.SG.Server.Service.GeneralRemoteService.P_OpenGeneralTreasure, (int)OpenGeneralTreasureType.FREE_COIN_OPEN).ResultCode);
            Assets.Src.SG.Server.DTO.ProducerDTO producer = peer.Pushes.OfType<Assets.Src.SG.Server.DTO.ProducerDTO>().Single(d => d.itemID == 1108000001);
            Assert.NotNull(producer.currentTask);
            Assert.DoesNotContain((ProducerType)producer.producerType, new[] { ProducerType.SOLDIER, ProducerType.SOLDIER_TRANSFORM,
                ProducerType.GOODS, ProducerType.SCIENCE, ProducerType.GENERAL_EXP });
        }
    }
}
