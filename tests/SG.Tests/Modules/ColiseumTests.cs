using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MColiseum;
using Assets.Src.SG.M.MColiseum.View;
using Assets.Src.SG.M.MColiseum.View.Record;
using Assets.Src.SG.M.MColiseum.View.Report;
using Assets.Src.SG.M.MColiseum.View.Reward;
using Assets.Src.SG.M.MColiseum.View.Shop;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ColiseumTests
    {
        private const int ARENA_FORM_ITEM_ID = 1021000007; // FOR$arena
        private const int STREN_STONE = 1055080001;

        private readonly GameAtHome mGame;

        public ColiseumTests(GameAtHome game)
        {
            mGame = game;
        }

        // A form of one soldier (SOL$pavise) at the front, as another player embattles its arena form.
        private static EmbattledDTO OneSoldier()
        {
            EmbattledDTO dto = new EmbattledDTO();
            dto.indexes = new List<FormIndexDTO> { new FormIndexDTO { index = (int)FormIndex.INDEX_0_0, fighter = 1080000001, number = 1 } };
            return dto;
        }

        // COLISEUM, opened by code as HOME's coliseum building opens it (it opens at level 15): on an empty arena form it
        // shows its form tab, where MaxPowerBtn and ColiseumFormBtn embattle the form and bring the opponents back.
        private int OpenColiseum()
        {
            FormService forms = mGame.Get<FormService>();
            BootedGame.StepUntil(delegate
            {
                try
                {
                    return forms.GetForm(FormType.ARENA).GetMaxTroopsNum() > 0;
                }
                catch (NullReferenceException)
                {
                    return false;
                }
            }, "the forms read");
            mGame.Opened.Remove("COLISEUM");
            mGame.Get<SGViewFacade>().OpenColiseum();
            int id = mGame.WaitEntered("COLISEUM");
            if (forms.GetForm(FormType.ARENA).IsEmpty())
            {
                // its prompts (FLOAT) pause COLISEUM while they show
                mGame.WaitFloat("Coliseum troop empty tip");
                BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(mGame.Opened["FLOAT"]), "the prompts closed");
                WaitShown(id);
                Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
                Assert.StartsWith("clicked", Commands.Run("click ColiseumFormBtn"));
                BootedGame.StepUntil(() => !forms.GetForm(FormType.ARENA).IsEmpty(), "the arena form embattled");
            }
            ColiseumService coliseum = mGame.Get<ColiseumService>();
            BootedGame.StepUntil(() => coliseum.Coliseum.PlayerList.Count > 1, "the opponents listed");
            return id;
        }

        // A peer sets its arena form and challenges the target in the coliseum.
        private void Challenges(GameServer.Session peer, long target)
        {
            Assert.Equal(0, mGame.Ask(peer, FormRemoteService.P_Embattled, ARENA_FORM_ITEM_ID, OneSoldier()).ResultCode);
            Assert.Equal(0, mGame.Ask(peer, ColiseumRemoteService.P_GetColiseum).ResultCode);
            Assert.Equal(0, mGame.Ask(peer, ColiseumRemoteService.P_ColiseumBattle, target, target).ResultCode);
        }

        // Waits until the view is shown again (a view over it closed), as its clicks are handled only then.
        private void WaitShown(int id)
        {
            FF.Worker.Job shown = mGame.Views.WaitViewState(id, Assets.Src.Core.Framework.ViewState.ENTRYED).RunAsJob();
            BootedGame.StepUntil(() => shown.Finished, "view " + id + " shown again");
        }

        // Entering the coliseum gives the player its challenges and lists the other players of the server as opponents,
        // with the player's own row (no challenge there) showing its power as the player's own.
        [Fact]
        public void TheColiseumListsTheOtherPlayersWithTheChallengesOfItsFirstEntry()
        {
            GameServer.Session peer = mGame.Peer("coliseum-peer", "孙权");
            int id = OpenColiseum();
            ColiseumService coliseum = mGame.Get<ColiseumService>();
            long self = mGame.Get<PlayerService>().Player.PlayerID;
            ColiseumViewData vd = mGame.ViewDataOf<ColiseumViewData>(id);
            BootedGame.StepUntil(() => vd.PlayerList.DataList.Count == coliseum.Coliseum.PlayerList.Count, "the rows shown");
            ColiseumPlayerViewData mine = Assert.Single(vd.PlayerList.DataList, r => r.IsMyself.Value && r.PlayerID.Value == self);
            Assert.Equal(PowerStore.Ins.Power.Format_resource(), mine.Power.Value);
            Assert.Contains(vd.PlayerList.DataList, r => !r.IsMyself.Value);
            BootedGame.StepUntil(() => coliseum.MaxChallengeTime > 0 && coliseum.NowChallengeTime > 0, "the challenges given");
            BootedGame.StepUntil(() => vd.ChallengeTime.Value.StartsWith("Coliseum challenge time: " + coliseum.NowChallengeTime + "/"), "the challenges shown");
            mGame.CloseBackHome(id);
        }

        // An opponent's ChallengeBtn: the player's arena form fights the opponent's (none: it wins) on BATTLE up to
        // BATTLE_RESULT; closed, the coliseum shows a challenge taken, the winning streak, the points won and the cool-down.
        [Fact]
        public void AChallengeIsFoughtOnBattleAndCountsItsWin()
        {
            mGame.Peer("coliseum-rival", "袁绍");
            int id = OpenColiseum();
            ColiseumService coliseum = mGame.Get<ColiseumService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            ColiseumViewData vd = mGame.ViewDataOf<ColiseumViewData>(id);
            BootedGame.StepUntil(() => coliseum.NowChallengeTime > 0 && vd.PlayerList.DataList.Count == coliseum.Coliseum.PlayerList.Count, "the challenges and rows");
            long times = coliseum.NowChallengeTime;
            long points = resources.GetResourceNum(ResourcesType.COLISEUM_SCORE);
            int row = vd.PlayerList.DataList.FindIndex(r => !r.IsMyself.Value);
            string opponent = vd.PlayerList.DataList[row].Name.Value;
            mGame.Opened.Remove("BATTLE");
            mGame.Opened.Remove("BATTLE_RESULT");
            Assert.StartsWith("clicked", Commands.Run("click ChallengeBtn#" + (row + 2)));
            mGame.WaitEntered("BATTLE");
            Assert.Equal(opponent, mGame.Get<Assets.Src.SG.M.MBattle.BattleService>().CurrBattlefield.GetTroop(Camp.DEFEND).Name);
            int result = mGame.WaitEntered("BATTLE_RESULT");
            Assert.True(mGame.ViewDataOf<Assets.Src.SG.M.MBattle.View.BattleResultViewData>(result).IsAtkWin.Value);
            mGame.Close(result);
            BootedGame.StepUntil(() => vd.WinningStreak.Value == "Coliseum winning streak: 1", "the streak shown");
            Assert.Equal(times - 1, coliseum.NowChallengeTime);
            Assert.Equal("Coliseum challenge time: " + (times - 1) + "/5", vd.ChallengeTime.Value);
            Assert.Equal(points + 20, resources.GetResourceNum(ResourcesType.COLISEUM_SCORE));
            Assert.True(coliseum.InCD);
            BootedGame.StepUntil(() => vd.CDTime.Value != string.Empty, "the cool-down shown");
            mGame.CloseBackHome(id);
        }

        // BuyBtn buys a challenge time for the gold RES$coliseum_challenge_times' buyCostNumFx says (the cost box's SureBtn).
        [Fact]
        public void BuyBtnBuysAChallengeTimeForGold()
        {
            int id = OpenColiseum();
            ColiseumService coliseum = mGame.Get<ColiseumService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            BootedGame.StepUntil(() => coliseum.MaxChallengeTime > 0, "the challenges given");
            long times = coliseum.NowChallengeTime;
            long gold = resources.GetResourceNum(ResourcesType.GOLD);
            int confirm = mGame.Click("ColiseumPanel/BuyBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            BootedGame.StepUntil(() => coliseum.NowChallengeTime == times + 1, "a challenge time bought");
            Assert.Equal(gold - 10, resources.GetResourceNum(ResourcesType.GOLD));
            mGame.CloseBackHome(id);
        }

        // A fight is kept for both players: RecordBtn's COLISEUM_RECORD lists the report of another player's challenge
        // of this one (TXT$coliseum), and its row opens COLISEUM_REPORT on it.
        [Fact]
        public void AnotherPlayersChallengeIsListedInTheRecordAndItsReportOpens()
        {
            GameServer.Session attacker = mGame.Peer("coliseum-attacker", "貂蝉");
            long self = mGame.Get<PlayerService>().Player.PlayerID;
            Challenges(attacker, self);
            int id = OpenColiseum();
            int record = mGame.Click("RecordBtn", "COLISEUM_RECORD");
            ColiseumRecordViewData rvd = mGame.ViewDataOf<ColiseumRecordViewData>(record);
            // all the box's reports (it shows what an earlier look kept until the box is read again)
            int kept = mGame.Ask(Home(), MailRemoteService.P_GetMailList, (int)MailBoxType.COLISEUM).GetBody<MailBoxDTO>().mailList.Count;
            BootedGame.StepUntil(() => rvd.RecordList.DataList.Count == kept, "the reports listed");
            int report = mGame.Click("ScrollPanel/MailItem", "COLISEUM_REPORT");
            string desc = mGame.ViewDataOf<ColiseumReportViewData>(report).BattleInfoVD.Desc.Value;
            Assert.StartsWith("Report coliseum battle info desc: ", desc);
            Assert.Contains("貂蝉", desc);
            Assert.Contains("Report coliseum my name", desc);
            // PlayBtn plays the kept battle again
            mGame.Opened.Remove("BATTLE");
            mGame.Opened.Remove("BATTLE_RESULT");
            Assert.StartsWith("clicked", Commands.Run("click PlayBtn"));
            int battle = mGame.WaitEntered("BATTLE");
            Assert.Equal("貂蝉", mGame.Get<Assets.Src.SG.M.MBattle.BattleService>().CurrBattlefield.GetTroop(Camp.ATTACK).Name);
            mGame.Close(mGame.WaitEntered("BATTLE_RESULT"));
            mGame.WaitClosed(battle);
            mGame.CloseBackHome(report, record, id);
        }

        // A legion member's fight is kept for the player too: COLISEUM_RECORD's member tab (成员战报, the COLISEUM_MEMBER
        // box) lists the report of a member's challenge of another player, and its row opens COLISEUM_REPORT on it.
        [Fact]
        public void ALegionMembersFightIsListedInTheRecordsMemberTab()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            LegionService legions = mGame.Get<LegionService>();
            GameServer.Session member = mGame.Peer("coliseum-member", "关平");
            if (!mGame.Ask(member, LegionRemoteService.P_Apply, legions.Legion.ID).GetBody<BooleanListDTO>().values[0])
            {
                legions.AcceptApplicant(member.Player.PlayerID);
            }
            BootedGame.StepUntil(() => mGame.Ask(member, LegionRemoteService.P_GetLegion).ResultCode == 0, "the member joined");
            long rival = mGame.Peer("coliseum-member-rival", "周仓").Player.PlayerID;
            Challenges(member, rival);
            int id = OpenColiseum();
            int record = mGame.Click("RecordBtn", "COLISEUM_RECORD");
            ColiseumRecordViewData rvd = mGame.ViewDataOf<ColiseumRecordViewData>(record);
            Assert.StartsWith("clicked", Commands.Run("click ColiseumRecordPanel/Tabbar(Clone)/TabList/ItemTemplate#3"));
            BootedGame.StepUntil(() => rvd.DelectBtnEnable.Value && rvd.RecordList.DataList.Count > 0, "the members' reports listed");
            int report = mGame.Click("ScrollPanel/MailItem", "COLISEUM_REPORT");
            string desc = mGame.ViewDataOf<ColiseumReportViewData>(report).BattleInfoVD.Desc.Value;
            Assert.Contains("关平", desc);
            Assert.Contains("周仓", desc);
            mGame.CloseBackHome(report, record, id);
        }

        // COLISEUM's GainBtn opens COLISEUM_REWARD: the day's rank reward (its band's coliseum points and silver, the
        // model's award lists) is gained once; PointBtn's COLISEUM_SHOP sells a stren stone for those points.
        [Fact]
        public void TheDaysRankRewardIsGainedOnceAndItsPointsBuyInTheShop()
        {
            int id = OpenColiseum();
            ColiseumService coliseum = mGame.Get<ColiseumService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            BootedGame.StepUntil(() => coliseum.Coliseum.CanGainReward, "the day's reward due");
            int reward = mGame.Click("ColiseumPanel/GainBtn", "COLISEUM_REWARD");
            ColiseumRewardViewData wvd = mGame.ViewDataOf<ColiseumRewardViewData>(reward);
            Assert.Equal("Coliseum reward desc: 1000", wvd.Desc.Value);
            BootedGame.StepUntil(() => wvd.AwardList.DataList.Count == 2, "the reward bands");
            Assert.Equal("第1-10名", wvd.AwardList.DataList[0].Title.Value);
            long points = resources.GetResourceNum(ResourcesType.COLISEUM_SCORE);
            long band = coliseum.Coliseum.PeriodRank <= 10 ? 100 : 50;
            Assert.StartsWith("clicked", Commands.Run("click ColiseumRewardPanel/GainBtn"));
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.COLISEUM_SCORE) == points + band, "the reward's points");
            BootedGame.StepUntil(() => !wvd.CanGain.Value, "the reward gained");
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(Home(), RankRemoteService.P_GainRankingReward, (int)RankAwardType.DAILY_COLISEUM).ResultCode);
            mGame.Close(reward);
            WaitShown(id);

            int shop = mGame.Click("PointBtn", "COLISEUM_SHOP");
            ColiseumShopViewData svd = mGame.ViewDataOf<ColiseumShopViewData>(shop);
            BootedGame.StepUntil(() => svd.GoodsList.DataList.Count == 1, "the coliseum shop's goods");
            PackagesService packages = mGame.Get<PackagesService>();
            long stones = packages.GetGoodsNum(STREN_STONE);
            points = resources.GetResourceNum(ResourcesType.COLISEUM_SCORE);
            Assert.StartsWith("clicked", Commands.Run("click OperationBtn"));
            BootedGame.StepUntil(() => packages.GetGoodsNum(STREN_STONE) == stones + 1, "the stone bought");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.COLISEUM_SCORE) == points - 30, "its price paid");
            mGame.CloseBackHome(shop, id);
        }

        // A win over a better-ranked player takes its rank (and gives it the winner's); a win over a worse-ranked one
        // leaves the ranks as they were.
        [Fact]
        public void AWinOverABetterRankedPlayerSwapsTheirRanks()
        {
            GameServer.Session first = mGame.Peer("coliseum-first", "刘表");
            GameServer.Session second = mGame.Peer("coliseum-second", "刘璋");
            int before = mGame.Ask(first, ColiseumRemoteService.P_GetColiseum).GetBody<ColiseumDTO>().rank;
            int behind = mGame.Ask(second, ColiseumRemoteService.P_GetColiseum).GetBody<ColiseumDTO>().rank;
            Assert.True(before < behind);
            Assert.Equal(0, mGame.Ask(second, FormRemoteService.P_Embattled, ARENA_FORM_ITEM_ID, OneSoldier()).ResultCode);
            long firstID = first.Player.PlayerID;
            Assert.Equal(0, mGame.Ask(second, ColiseumRemoteService.P_ColiseumBattle, firstID, firstID).ResultCode);
            Assert.Equal(before, mGame.Ask(second, ColiseumRemoteService.P_GetColiseum).GetBody<ColiseumDTO>().rank);
            Assert.Equal(behind, mGame.Ask(first, ColiseumRemoteService.P_GetColiseum).GetBody<ColiseumDTO>().rank);
            // the cool-down refuses a second challenge at once, until CleanCD ends it
            Assert.Equal(GameServer.Answers.IN_COOL_DOWN, mGame.Ask(second, ColiseumRemoteService.P_ColiseumBattle, firstID, firstID).ResultCode);
            Assert.Equal(0, mGame.Ask(second, ColiseumRemoteService.P_CleanCD).ResultCode);
            Assert.Equal(0, mGame.Ask(second, ColiseumRemoteService.P_ColiseumBattle, firstID, firstID).ResultCode);
        }

        private GameServer.Session Home()
        {
            return new GameServer.Session { Player = mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME) };
        }
    }
}
