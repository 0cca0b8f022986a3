using System.Linq;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionTech;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class LegionTests
    {
        // Another player's legion that reviews its applicants, and the fixture player's own legion.
        private const string OTHER_CHIEF = "孙权";
        private const string OTHER_LEGION = "东吴";
        internal const string LEGION_NAME = "蜀汉";
        private const int STREN_STONE = 1055080001; // GOO$stren_stone

        private readonly GameAtHome mGame;

        public LegionTests(GameAtHome game)
        {
            mGame = game;
        }

        /// <summary>
        /// Brings the fixture's player into a legion of its own (once: the player persists across tests). Without a
        /// legion, the capital war refuses it (LEGION_NOT_JOIN) and HOME's legion entry opens LEGION_INTRODUCTION, whose award can't be gained (a float says so); its
        /// create button opens LEGION_CREATE, listing the legions; the player checks another player's legion and
        /// applies (it reviews applicants, so the player is only listed among them), then creates its own legion (not
        /// under a name another legion has), which opens LEGION. Returns LEGION's id.
        /// </summary>
        internal static int InLegion(GameAtHome game)
        {
            LegionService legions = game.Get<LegionService>();
            if (legions.HasLegion)
            {
                game.Opened.Remove("LEGION");
                game.Get<SGViewFacade>().OpenLegion(0);
                return game.WaitEntered("LEGION");
            }
            // what needs a legion refuses: the capital war says the player joined none
            game.Opened.Remove("CAPITAL_WAR");
            Assert.Equal(-1, game.Get<SGViewFacade>().OpenCapitalWar());
            game.WaitClosed(game.WaitFloat("Legion not join"));
            Assert.False(game.Opened.ContainsKey("CAPITAL_WAR"));

            GameServer.Session other = game.Peer("legion-chief", OTHER_CHIEF);
            Assert.Equal(0, game.Ask(other, LegionRemoteService.P_Create, OTHER_LEGION, "", (int)LegionAcceptType.ACCEPT_REVIEW, (int)LegionCreateType.NOMAL).ResultCode);

            game.Opened.Remove("LEGION_INTRODUCTION");
            game.Get<SGViewFacade>().OpenLegionIntroduction();
            int intro = game.WaitEntered("LEGION_INTRODUCTION");
            Commands.Run("click GainBtn");
            BootedGame.StepUntil(() => Commands.Run("tree").Contains("\"Legion can not gain info\""), "the float");
            Assert.True(game.Views.CheckViewActive(intro));
            int create = game.Click("CreateBtn", "LEGION_CREATE");
            game.WaitClosed(intro);

            // the legion list (the legion rank): the other player's legion, which the player checks and applies to
            Rank rank = game.Get<RankService>().GetRank(SGRankType.LEGION_RANK);
            BootedGame.StepUntil(() => rank.Stream.Count() > 0, "the legion list");
            RankItem item = rank.GetRankItem(1);
            Assert.Equal(OTHER_LEGION, item.LegionName);
            Assert.Equal(OTHER_CHIEF, item.LegionChairman);
            // its power: its members' (the chief's alone)
            Assert.Equal(game.Ask(other, PlayerRemoteService.P_GetPower).GetBody<Assets.Src.SG.Server.DTO.PlayerPowerDTO>().power / 100, item.LegionPower);
            game.Opened.Remove("LEGION_CHECK");
            game.ViewDataOf<LegionCreatePresenter>(create).CheckLegion(item);
            int check = game.WaitEntered("LEGION_CHECK");
            Assert.True((bool)game.ViewDataOf<LegionCheckViewData>(check).Apply);
            Commands.Run("click ApplyBtn");
            game.WaitFloat("Legion apply info");
            Assert.True(legions.HasApplyLegion(item.LegionID));
            Assert.False(legions.HasLegion);
            game.Close(check);

            // a name another legion has is refused; the player's own name creates its legion
            Commands.Run("type NameInput " + OTHER_LEGION);
            Commands.Run("click CreateBtn");
            BootedGame.StepUntil(() => Commands.Run("tree").Contains("\"军团名称不可用\""), "the refusal");
            Assert.False(legions.HasLegion);
            // LEM$member's 5000 silver: short of it the creation is refused, else taken
            GameServer.PlayerRecord kept = game.Server.FindPlayerByName(GameAtHome.ROLE_NAME);
            long silver = kept.Resources[(int)ResourcesType.SILVER];
            kept.Resources[(int)ResourcesType.SILVER] = 4999;
            Commands.Run("type NameInput " + LEGION_NAME);
            Commands.Run("click CreateBtn");
            game.WaitFloat("银两不足");
            Assert.False(legions.HasLegion);
            kept.Resources[(int)ResourcesType.SILVER] = silver + 5000;
            game.Opened.Remove("LEGION");
            Commands.Run("click CreateBtn");
            int legion = game.WaitEntered("LEGION");
            game.WaitClosed(create);
            BootedGame.StepUntil(() => game.Get<ResourcesService>().GetResourceNum(ResourcesType.SILVER) == silver, "the silver taken");
            return legion;
        }

        // Its own legion created, LEGION shows it: its name, the player as its chief and a member, how it takes players in.
        [Fact]
        public void APlayerWithoutALegionCreatesOneAndLegionShowsIt()
        {
            int id = InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            Assert.Equal(LEGION_NAME, legions.Legion.Name);
            LegionInfoContainerViewData info = mGame.ViewDataOf<LegionViewData>(id).Info;
            BootedGame.StepUntil(() => (string)info.ChairMan == GameAtHome.ROLE_NAME && info.LegionMemberList.Count > 0, "the legion's info");
            Assert.Equal(LEGION_NAME, (string)info.Name);
            Assert.Equal(LEGION_NAME, Commands.FindActive("InfoContainer/NameText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(legions.IsChief);
            Assert.Equal(legions.Legion.AccpetType == LegionAcceptType.ACCEPT_AUTO ? "Legion info accept type 1"
                : "Legion info accept type 2", (string)info.AcceptType);
            mGame.CloseBackHome(id);
        }

        // A player applying to the legion, created taking everyone in, joins at once and LEGION lists it as a member.
        // Then the chief sets the legion to review its applicants (LEGION's EditBtn opens LEGION_SETTING) and a new
        // notice: a player applying waits among the applicants LEGION lists, until the chief accepts it as a member (its
        // row's AgreeBtn).
        [Fact]
        public void PlayersJoinTheLegionAtOnceOrOnceTheChiefAcceptsThem()
        {
            int id = InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            Assert.Equal(LegionAcceptType.ACCEPT_AUTO, legions.Legion.AccpetType);
            GameServer.Session joiner = mGame.Peer("legion-joiner", "赵云");
            Assert.Equal(0, mGame.Ask(joiner, LegionRemoteService.P_Apply, legions.Legion.ID).ResultCode);
            mGame.CloseBackHome(id);
            mGame.Opened.Remove("LEGION");
            id = mGame.Get<SGViewFacade>().OpenLegion(0);
            mGame.WaitEntered("LEGION");
            LegionInfoContainerViewData info = mGame.ViewDataOf<LegionViewData>(id).Info;
            BootedGame.StepUntil(() => info.LegionMemberList.ToList(m => (string)m.Name).Contains("赵云"), "the new member listed");

            int setting = mGame.Click("LegionPanel/EditBtn", "LEGION_SETTING");
            Assert.True((bool)mGame.ViewDataOf<LegionSettingViewData>(setting).AutoJoin);
            Commands.Run("click LegionSettingPanel/AutoJoin");
            Commands.Run("type LegionSettingPanel/NoticeInput 招贤纳士");
            Commands.Run("click LegionSettingPanel/SaveBtn");
            BootedGame.StepUntil(() => (string)info.Notice == "招贤纳士", "the new notice");
            Assert.Equal(LegionAcceptType.ACCEPT_REVIEW, legions.Legion.AccpetType);
            Assert.Equal("Legion info accept type 2", (string)info.AcceptType);
            mGame.Close(setting);
            mGame.CloseBackHome(id);

            GameServer.Session applicant = mGame.Peer("legion-applicant", "马超");
            Assert.Equal(0, mGame.Ask(applicant, LegionRemoteService.P_Apply, legions.Legion.ID).ResultCode);
            mGame.Opened.Remove("LEGION");
            id = mGame.Get<SGViewFacade>().OpenLegion(0);
            mGame.WaitEntered("LEGION");
            info = mGame.ViewDataOf<LegionViewData>(id).Info;
            BootedGame.StepUntil(() => info.legionApplicantList.ToList(a => (string)a.Name).Contains("马超"), "the applicant listed");
            Assert.DoesNotContain("马超", info.LegionMemberList.ToList(m => (string)m.Name));

            // the applicant's row's AgreeBtn (the list's first ItemTemplate is its inactive template)
            int row = info.legionApplicantList.ToList(a => (string)a.Name).IndexOf("马超") + 2;
            Assert.StartsWith("clicked", Commands.Run("click ApplicantScrollView/ItemTemplate#" + row + "/AgreeBtn"));
            BootedGame.StepUntil(() => info.LegionMemberList.ToList(m => (string)m.Name).Contains("马超"), "the applicant a member");
            Assert.DoesNotContain("马超", info.legionApplicantList.ToList(a => (string)a.Name));
            mGame.CloseBackHome(id);
        }

        // LEGION_SETTING's level limit turned on with its input left empty sets no limit: SaveBtn saves the notice and
        // closes the setting.
        [Fact]
        public void TheSettingSavesALevelLimitLeftEmpty()
        {
            int id = InLegion(mGame);
            LegionInfoContainerViewData info = mGame.ViewDataOf<LegionViewData>(id).Info;
            int setting = mGame.Click("LegionPanel/EditBtn", "LEGION_SETTING");
            Commands.Run("click LegionSettingPanel/LevelToggle");
            Assert.True((bool)mGame.ViewDataOf<LegionSettingViewData>(setting).LevelToggle);
            Commands.Run("type LegionSettingPanel/LevelInput");
            Commands.Run("type LegionSettingPanel/NoticeInput 广纳贤才");
            Commands.Run("click LegionSettingPanel/SaveBtn");
            mGame.WaitClosed(setting);
            BootedGame.StepUntil(() => (string)info.Notice == "广纳贤才", "the new notice");
            Assert.Equal(0, mGame.Get<LegionService>().Legion.AcceptLevelLimit);
            mGame.CloseBackHome(id);
        }
    
        // The chief appoints a member vice chief and hands the legion to it, as a chief does in LEGION: the member's row
        // (LegionMemberItem) opens LEGION_MEMBER_CHECK, whose ArrangeBtn opens LEGION_ARRANGE (JobBtn1: vice chief) and
        // TransferBtn a confirm box (SureBtn). The new chief hands it back, and the player, told by the server, is the
        // chief again.
        [Fact]
        public void TheChiefAppointsAMemberAndTransfersTheLegion()
        {
            int id = InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            GameServer.Session officer = mGame.Peer("legion-officer", "关羽");
            long officerID = officer.Player.PlayerID;
            Assert.Equal(0, mGame.Ask(officer, LegionRemoteService.P_Apply, legions.Legion.ID).ResultCode);
            if (legions.Legion.AccpetType == LegionAcceptType.ACCEPT_REVIEW)
            {
                legions.AcceptApplicant(officerID);
            }
            mGame.CloseBackHome(id);
            mGame.Opened.Remove("LEGION");
            id = mGame.Get<SGViewFacade>().OpenLegion(0);
            mGame.WaitEntered("LEGION");
            LegionInfoContainerViewData info = mGame.ViewDataOf<LegionViewData>(id).Info;
            BootedGame.StepUntil(() => info.LegionMemberList.ToList(m => (string)m.Name).Contains("关羽"), "the member listed");

            int row = info.LegionMemberList.ToList(m => (string)m.Name).IndexOf("关羽") + 1;
            int check = mGame.Click("LegionMemberItem#" + row, "LEGION_MEMBER_CHECK");
            int arrange = mGame.Click("ArrangeBtn", "LEGION_ARRANGE");
            Assert.StartsWith("clicked", Commands.Run("click JobBtn1"));
            mGame.WaitClosed(arrange);
            BootedGame.StepUntil(() => legions.MemberList.Find(m => m.PlayerID == officerID).Position == LegionPosition.VICE_CHIEF, "the vice chief");
            mGame.Click("TransferBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(check);
            BootedGame.StepUntil(() => legions.MemberList.Find(m => m.PlayerID == officerID).Position == LegionPosition.CHIEF
                && legions.MySelf.Position == LegionPosition.NORMAL, "the legion handed over");

            Assert.Equal(0, mGame.Ask(officer, LegionRemoteService.P_TransferChief, mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID).ResultCode);
            legions.GetLegion();
            BootedGame.StepUntil(() => legions.IsChief, "the player chief again");
            mGame.CloseBackHome(id);
        }

        // The peer applies to the player's legion and is a member once listed (accepted where the legion reviews).
        private void Join(LegionService legions, GameServer.Session peer)
        {
            if (mGame.Ask(peer, LegionRemoteService.P_Apply, legions.Legion.ID).GetBody<Assets.Src.SG.Server.DTO.BooleanListDTO>().values[0])
            {
                legions.GetLegionMembers();
            }
            else
            {
                legions.AcceptApplicant(peer.Player.PlayerID);
            }
            BootedGame.StepUntil(() => legions.MemberList.Exists(m => m.PlayerID == peer.Player.PlayerID), "the member listed");
        }

        // The server telling the player its membership (a member hands the chief's place back to it) keeps what the
        // player read of its legion: its member count and level.
        [Fact]
        public void TheLegionKeepsItsInfoWhenTheServerTellsThePlayerItsMembership()
        {
            int id = InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            long me = mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID;
            GameServer.Session deputy = mGame.Peer("legion-deputy", "黄忠");
            Join(legions, deputy);
            legions.TransferChief(deputy.Player.PlayerID);
            legions.GetLegion();
            BootedGame.StepUntil(() => !legions.IsChief && legions.Legion.MemberNum == legions.MemberList.Count, "the legion handed over");
            int members = legions.Legion.MemberNum;
            int level = legions.Legion.Level;

            Assert.Equal(0, mGame.Ask(deputy, LegionRemoteService.P_TransferChief, me).ResultCode);
            legions.GetLegionMembers();
            BootedGame.StepUntil(() => legions.MySelf.Position == LegionPosition.CHIEF, "the player chief again");
            Assert.Equal(members, legions.Legion.MemberNum);
            Assert.Equal(level, legions.Legion.Level);
            legions.GetLegion();
            BootedGame.StepUntil(() => legions.IsChief, "the legion read again");
            mGame.CloseBackHome(id);
        }

        // A vice chief's LEGION_MEMBER_CHECK of its chief offers no KickOutBtn: the player hands the legion to a member,
        // which appoints it vice chief, then hands the legion back.
        [Fact]
        public void AViceChiefIsNotOfferedToKickOutItsChief()
        {
            int id = InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            long me = mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID;
            GameServer.Session chief = mGame.Peer("legion-keeper", "黄盖");
            long chiefID = chief.Player.PlayerID;
            Join(legions, chief);
            legions.TransferChief(chiefID);
            BootedGame.StepUntil(() => legions.MemberList.Find(m => m.PlayerID == chiefID).Position == LegionPosition.CHIEF, "the legion handed over");
            Assert.Equal(0, mGame.Ask(chief, LegionRemoteService.P_Appoint, me, (int)LegionPosition.VICE_CHIEF).ResultCode);
            mGame.CloseBackHome(id);
            mGame.Opened.Remove("LEGION");
            id = mGame.Get<SGViewFacade>().OpenLegion(0);
            mGame.WaitEntered("LEGION");
            LegionInfoContainerViewData info = mGame.ViewDataOf<LegionViewData>(id).Info;
            BootedGame.StepUntil(() => legions.MySelf.Position == LegionPosition.VICE_CHIEF
                && info.LegionMemberList.ToList(m => (string)m.Name).Contains("黄盖"), "the player vice chief");

            int row = info.LegionMemberList.ToList(m => (string)m.Name).IndexOf("黄盖") + 1;
            int check = mGame.Click("LegionMemberItem#" + row, "LEGION_MEMBER_CHECK");
            Assert.Null(Commands.FindActive("KickOutBtn"));
            mGame.Close(check);

            Assert.Equal(0, mGame.Ask(chief, LegionRemoteService.P_TransferChief, me).ResultCode);
            legions.GetLegion();
            BootedGame.StepUntil(() => legions.IsChief, "the player chief again");
            mGame.CloseBackHome(id);
        }

        // LEGION's shop function opens LEGION_SHOP on the member's own shop (SGO$legion_stren_stone, from legion level 1):
        // its OperationBtn buys a stren stone for the member's contributions (a tech contribution gives them).
        [Fact]
        public void AMemberBuysFromTheLegionShopForContributions()
        {
            int id = InLegion(mGame);
            ResourcesService resources = mGame.Get<ResourcesService>();
            while (resources.GetResourceNum(ResourcesType.CONTRIBUTIONS) < 20)
            {
                long had = resources.GetResourceNum(ResourcesType.CONTRIBUTIONS);
                mGame.Get<LegionTechService>().Contribute(LegionTechTests.LEGION_LEVEL_TECH, TechContributeType.SYCEE);
                BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.CONTRIBUTIONS) > had, "the contributions");
            }
            mGame.Opened.Remove("LEGION_SHOP");
            mGame.ViewDataOf<LegionPresenter>(id).OpenFunc(1);
            int shop = mGame.WaitEntered("LEGION_SHOP");
            LegionShopViewData data = mGame.ViewDataOf<LegionShopViewData>(shop);
            BootedGame.StepUntil(() => data.goodsItemList.Count == 1, "the member's shop");
            PackagesService packages = mGame.Get<PackagesService>();
            long stones = packages.GetGoodsNum(STREN_STONE);
            long contributions = resources.GetResourceNum(ResourcesType.CONTRIBUTIONS);
            Commands.Run("click OperationBtn");
            BootedGame.StepUntil(() => packages.GetGoodsNum(STREN_STONE) == stones + 1, "the stone bought");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.CONTRIBUTIONS) == contributions - 20, "its price paid");
            mGame.CloseBackHome(shop, id);
        }

        // The chief dismisses the legion (LEGION's ExitBtn opens LEGION_DIMISS; typing OK confirms it): the server drops
        // it and tells the player it is in no legion, and LEGION closes. The player then creates a legion again.
        [Fact]
        public void TheChiefDismissesTheLegionAndCreatesAnother()
        {
            int id = InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            long dismissed = legions.Legion.ID;
            mGame.Click("LegionPanel/ExitBtn", "LEGION_DIMISS");
            Commands.Run("type LegionDismissPanel/Input OK");
            Commands.Run("click LegionDismissPanel/SureBtn");
            mGame.WaitClosed(id);
            BootedGame.StepUntil(() => !legions.HasLegion, "the legion gone");

            mGame.Opened.Remove("LEGION_CREATE");
            mGame.Get<SGViewFacade>().OpenLegionCreate(1);
            int create = mGame.WaitEntered("LEGION_CREATE");
            mGame.Opened.Remove("LEGION");
            Commands.Run("type NameInput " + LEGION_NAME);
            Commands.Run("click CreateBtn");
            id = mGame.WaitEntered("LEGION");
            mGame.WaitClosed(create);
            Assert.NotEqual(dismissed, legions.Legion.ID);
            mGame.CloseBackHome(id);
        }

        // The player hands its legion to a member and quits it (LEGION's ExitBtn, confirmed); it applies to another
        // player's reviewing legion and learns from the server it joined once that chief accepts it; LEGION_INTRODUCTION's
        // GainBtn gains its join award (an award mail); with that chief offline, it takes the chief's place. Then each
        // dismisses its legion and the player makes its own again.
        [Fact]
        public void AMemberQuitsJoinsAnotherLegionGainsItsJoinAwardAndTakesTheChiefsPlace()
        {
            int id = InLegion(mGame);
            LegionService legions = mGame.Get<LegionService>();
            long me = mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID;
            GameServer.Session heir = mGame.Peer("legion-heir", "魏延");
            Join(legions, heir);
            legions.TransferChief(heir.Player.PlayerID);
            legions.GetLegion();
            BootedGame.StepUntil(() => !legions.IsChief, "the legion handed over");
            int confirm = mGame.Click("LegionPanel/ExitBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            mGame.WaitClosed(id);
            BootedGame.StepUntil(() => !legions.HasLegion, "the legion quit");

            GameServer.Session chief = mGame.Peer("legion-chief", OTHER_CHIEF);
            long other = mGame.Ask(chief, LegionRemoteService.P_GetLegion).GetBody<Assets.Src.SG.Server.DTO.LegionDTO>().id;
            legions.ApplyLegion(other);
            BootedGame.StepUntil(() => mGame.Ask(chief, LegionRemoteService.P_GetApplicants)
                .GetBody<Assets.Src.SG.Server.DTO.ApplicantListDTO>().applicants.Exists(a => a.playerID == me), "the application");
            Assert.Equal(0, mGame.Ask(chief, LegionRemoteService.P_Accept, me).ResultCode);
            BootedGame.StepUntil(() => legions.HasLegion && legions.Legion.Name == OTHER_LEGION, "the player told it joined");

            mGame.Opened.Remove("LEGION_INTRODUCTION");
            mGame.Get<SGViewFacade>().OpenLegionIntroduction();
            int intro = mGame.WaitEntered("LEGION_INTRODUCTION");
            Commands.Run("click GainBtn");
            mGame.WaitFloat("领取成功");
            mGame.WaitClosed(intro);
            Assert.True(legions.JoinAwardGained);
            Assets.Src.SG.M.MMail.MailService mails = mGame.Get<Assets.Src.SG.M.MMail.MailService>();
            mails.RequestMailBox(MailBoxType.PLAYER);
            BootedGame.StepUntil(() => mails.GetMailBox(MailBoxType.PLAYER).MailStream.MatchAny(m => m.TextContent.Title == "入团福利"), "the award mail");

            legions.GetLegionMembers();
            BootedGame.StepUntil(() => legions.MemberList.Exists(m => m.PlayerID == me), "the members");
            legions.Promotion(LegionPosition.CHIEF);
            BootedGame.StepUntil(() => legions.MySelf.Position == LegionPosition.CHIEF, "the chief's place taken");

            Assert.Equal(0, mGame.Ask(heir, LegionRemoteService.P_Dismiss).ResultCode);
            mGame.Get<LegionRemoteService>().Dismiss();
            BootedGame.StepUntil(() => !legions.HasLegion, "the legion dismissed");
            mGame.CloseBackHome(InLegion(mGame));
        }
    }
}
