using System.Linq;
using Assets.Src.SG.M.MGeneral.View;
using Assets.Src.SG.M.MGeneral;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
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
            // its power (asked again for its capacities), its abilities and its skill, unlocked at level 1
            General recruited = generals.GetGeneral(ZHANG_LIAO);
            BootedGame.StepUntil(() => recruited.SinglePower > 0, "the recruited general's power");
            Assert.Equal(1, recruited.SkillList.Single().Level);
            mGame.Opened.Remove("GENERAL_PROMOTE");
            mGame.Get<SGViewFacade>().OpenGeneralPromote(ZHANG_LIAO, 0);
            int promote = mGame.WaitEntered("GENERAL_PROMOTE");
            Assert.Equal("General power" + recruited.SinglePower, Commands.FindActive("GeneralPromotePanel/PowerText").GetComponent<Text>().text);
            Assert.Equal("Capacity name general attack：250", Commands.FindActive("ContentList0/AbilityListContainer/ItemTemplate#2").GetComponent<Text>().text);
            mGame.CloseBackHome(promote, id);
        }

        private const int ZHANG_LIAO = 1089000002;
        private const int GUAN_YU = 1089000001;

        // GENERAL_PROMOTE's training: StartBtn trains the general on the queue (0/1 free before); a training goods pressed
        // while none is held opens SHOP_GOODS_BUY, one bought and pressed raises the general a level; the skill tab's skill
        // exp goods, bought the same way, raises its skill a level (up to the general's); EndBtn ends the training.
        [Fact]
        public void ATrainedGeneralRisesALevelAndItsSkillWithIt()
        {
            GeneralService generals = mGame.Get<GeneralService>();
            PackagesService goods = mGame.Get<PackagesService>();
            mGame.WaitNormalShop();
            General general = generals.GetGeneral(GUAN_YU);
            int level = general.Level;
            mGame.Opened.Remove("GENERAL_PROMOTE");
            mGame.Get<SGViewFacade>().OpenGeneralPromote(GUAN_YU, 0);
            int promote = mGame.WaitEntered("GENERAL_PROMOTE");
            Assert.Equal("General queue num info: 0/1", Commands.FindActive("QueueNumText").GetComponent<Text>().text);
            Assert.StartsWith("clicked", Commands.Run("click StartBtn"));
            BootedGame.StepUntil(() => generals.CheckInTraining(GUAN_YU) && Commands.FindActive("TrainingContainer") != null, "the training");

            Buy("ExpGoods", "GOO$general_exp_1");
            Assert.StartsWith("pressed", Commands.Run("press ItemTemplate/ExpGoods"));
            // the level the server answered, and the power it gives, shown
            BootedGame.StepUntil(() => general.Level == level + 1 && general.SinglePower == 100 * (level + 1)
                && Commands.FindActive("GeneralPromotePanel/PowerText").GetComponent<Text>().text == "General power" + general.SinglePower, "the general's level and power");

            Assert.StartsWith("clicked", Commands.Run("click NewTabbarPanel/TabList/ItemTemplate#4"));
            BootedGame.StepUntil(() => Commands.FindActive("ContentList2") != null, "the skill tab");
            GeneralSkill skill = general.SkillList.Single();
            Buy("SkillExpGoods", "GOO$skill_exp_1");
            Assert.StartsWith("pressed", Commands.Run("press ItemTemplate/SkillExpGoods"));
            BootedGame.StepUntil(() => skill.Level == 2, "the skill's level");
            // once answered, the skill at the general's level rises no further
            Assert.StartsWith("pressed", Commands.Run("press ItemTemplate/SkillExpGoods"));
            mGame.WaitFloat("General skill limit desc");

            Assert.StartsWith("clicked", Commands.Run("click NewTabbarPanel/TabList/ItemTemplate#2"));
            mGame.Click("EndBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            BootedGame.StepUntil(() => !generals.CheckInTraining(GUAN_YU), "the training ended");
            mGame.CloseBackHome(promote);
        }

        // The game server's rules under GENERAL_PROMOTE: its one queue trains one general at a time; a skill at its general's
        // level is refused and takes no goods, which raise it once the general has risen a level.
        [Fact]
        public void OneQueueTrainsOneGeneralAndASkillStopsAtItsGeneralsLevel()
        {
            GameServer.Session peer = mGame.Peer("general-trainer", "孙策");
            Assert.Equal(0, mGame.Ask(peer, GeneralRemoteService.P_Training, GUAN_YU, 1, 1).ResultCode);
            Assert.NotEqual(0, mGame.Ask(peer, GeneralRemoteService.P_Training, GUAN_YU, 2, 1).ResultCode);
            Assert.Equal(0, mGame.Ask(peer, ShopRemoteService.P_BuyGoods, (int)ShopType.NORMAL, 1117000451L, 1).ResultCode); // SGO$skill_exp_1
            Assert.Equal(0, mGame.Ask(peer, ShopRemoteService.P_BuyGoods, (int)ShopType.NORMAL, 1117000450L, 1).ResultCode); // SGO$general_exp_1
            Assert.NotEqual(0, mGame.Ask(peer, GeneralRemoteService.P_UpgradeSkill, GUAN_YU, 1024000001, Stuff(1055050450)).ResultCode);
            Assert.Equal(0, mGame.Ask(peer, GeneralRemoteService.P_Advance, GUAN_YU, Stuff(1055030450)).ResultCode);
            Response raised = mGame.Ask(peer, GeneralRemoteService.P_UpgradeSkill, GUAN_YU, 1024000001, Stuff(1055050450));
            Assert.Equal(0, raised.ResultCode);
            Assert.Equal(2, raised.GetBody<GeneralSkillDTO>().level);
        }

        private static CostStuffListDTO Stuff(int goodsItemID)
        {
            CostStuffListDTO stuff = new CostStuffListDTO();
            stuff.goodsList = new System.Collections.Generic.List<CostStuffDTO> { new CostStuffDTO { id = goodsItemID, itemID = goodsItemID, number = 1 } };
            return stuff;
        }

        // A goods row pressed while none is held opens SHOP_GOODS_BUY for it; its BuyBtn buys one.
        private void Buy(string row, string alias)
        {
            PackagesService goods = mGame.Get<PackagesService>();
            Assert.Equal(0, goods.GetGoodsNum(alias));
            mGame.Opened.Remove("SHOP_GOODS_BUY");
            row = "ItemTemplate/" + row;
            BootedGame.StepUntil(() => Commands.FindActive(row) != null, row);
            Assert.StartsWith("pressed", Commands.Run("press " + row));
            int buy = mGame.WaitEntered("SHOP_GOODS_BUY");
            Assert.StartsWith("clicked", Commands.Run("click BuyBtn"));
            mGame.WaitClosed(buy);
            BootedGame.StepUntil(() => goods.GetGoodsNum(alias) == 1, alias + " bought");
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
