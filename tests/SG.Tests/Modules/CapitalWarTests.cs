using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MCapitalWar;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MCommon.PlayerInfo;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.View.Capital;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using FF.Common;
using Player;
using Assets.Src.SG.System;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class CapitalWarTests
    {
        private readonly GameAtHome mGame;

        public CapitalWarTests(GameAtHome game)
        {
            mGame = game;
        }

        // A player in a legion opens the capital war (one without is refused: LegionTests.InLegion, which runs while the
        // fixture's player has no legion yet).
        [Fact]
        public void CapitalWarOpensForAPlayerInALegion()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            mGame.Opened.Remove("CAPITAL_WAR");
            int id = mGame.Get<SGViewFacade>().OpenCapitalWar();
            Assert.NotEqual(-1, id);
            mGame.WaitEntered("CAPITAL_WAR");
            // a row per capital of the world, each held by its NPC lord (all its shares), so none to apply for
            CapitalWarViewData vd = mGame.ViewDataOf<CapitalWarViewData>(id);
            BootedGame.StepUntil(() => vd.CapitalItems.Count == 4, "the capitals' rows");
            CapitalItemViewData luoyang = vd.CapitalItems.DataList[0];
            Assert.Equal("洛阳", (string)luoyang.Name);
            Assert.Equal("Capital war occupy info: <color=#FF0000FF>西凉军100%</color>", (string)luoyang.OccupyText);
            Assert.False(luoyang.ShowOperationBtn.Value);
            mGame.CloseBackHome(id);
        }

        // A player of a legion raids Jianye's two NPC guards from CAPITAL's AttackBtn (CAPITAL_ATTACK_LIST's rows, a march
        // each); with all their shares the legion holds Jianye, its lord the player, and CAPITAL_WAR offers its war to
        // apply for with the capital war form (TROOP's JoinBtn).
        [Fact]
        public void ALegionRaidingJianyesGuardsHoldsItAndAppliesForItsWar()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            WorldService world = mGame.Get<WorldService>();
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(mGame.Opened["WORLD"]);
            Pos jianye = Pos.Create(400, 350);
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            Commands.Run("type WorldLocXInput 400");
            Commands.Run("type WorldLocYInput 350");
            Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(jianye), "Jianye in view");
            for (int guards = 2; guards > 0; guards--)
            {
                int capital = mGame.Click(WorldTests.PlaceButton(vd.Overseas.PlaceDic[jianye]), "CAPITAL");
                BootedGame.StepUntil(() => (string)mGame.ViewDataOf<CapitalViewData>(capital).HolderName != "", "Jianye's capital");
                int list = mGame.Click("AttackBtn", "CAPITAL_ATTACK_LIST");
                BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalAttackListVD>(list).AttackList.Count == guards, "the NPC guards listed");
                int troop = mGame.Click("AttackBtn", "TROOP");
                Raid(mGame);
                mGame.CloseBackHome(troop, capital);
            }
            int held = mGame.Click(WorldTests.PlaceButton(vd.Overseas.PlaceDic[jianye]), "CAPITAL");
            BootedGame.StepUntil(() => ((string)mGame.ViewDataOf<CapitalViewData>(held).HolderName).Contains(GameAtHome.ROLE_NAME), "Jianye held by the player");
            // its occupation rank lists the legion with all the shares
            CapitalViewData hvd = mGame.ViewDataOf<CapitalViewData>(held);
            Assert.Equal(1, hvd.RankList.Count);
            Assert.Equal(mGame.Get<LegionService>().Legion.Name, (string)hvd.RankList.DataList[0].LegionName);
            Assert.Equal("100%", (string)hvd.RankList.DataList[0].HoldPercent);
            int war = mGame.Click("CapitalWarBtn", "CAPITAL_WAR");
            CapitalWarViewData wvd = mGame.ViewDataOf<CapitalWarViewData>(war);
            BootedGame.StepUntil(() => wvd.CapitalItems.Count == 4 && wvd.CapitalItems.DataList[3].ShowOperationBtn.Value, "Jianye's war open to apply");
            int form = mGame.Click("OperationBtn#" + WorldTests.RowElementOf("OperationBtn", wvd.CapitalItems.DataList[3]), "TROOP");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click JoinBtn"));
            mGame.WaitFloat("Capital war form join success");
            BootedGame.StepUntil(() => mGame.Get<CapitalWarService>().GetCapitalInfo(1034000004).Applied, "applied");
            // the row's CityItem opens CAPITAL_WAR_INFO on Jianye held by the legion
            int info = mGame.Click("CityItem#" + WorldTests.RowElementOf("CityItem", wvd.CapitalItems.DataList[3]), "CAPITAL_WAR_INFO");
            Assert.Equal("建业", (string)mGame.ViewDataOf<CapitalWarInfoViewData>(info).NameText);
            mGame.Close(info);
            // (cancelled again: the troop held at Jianye leaves no fighter for another capital's war)
            mGame.Get<CapitalWarService>().CancelApply(1034000004);
            BootedGame.StepUntil(() => !mGame.Get<CapitalWarService>().GetCapitalInfo(1034000004).Applied, "the application cancelled");
            mGame.CloseBackHome(war, held);
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");
        }

        // As the war gets ready (its stage ended at once on the server's clock, pushed to the player), the applicant's
        // row of CAPITAL_WAR opens CAPITAL_WAR_READY: its time left, the two sides' ranks (the attacker, the holding
        // legion's defender) and inspiring its troop for silver (CoinBtn).
        [Fact]
        public void AnApplicantSeesItsWarGetReadyAndInspiresItsTroop()
        {
            int war = BothApplyForXuchang(mGame);
            CapitalWarViewData wvd = mGame.ViewDataOf<CapitalWarViewData>(war);
            mGame.Server.EndCapitalWarStage();
            BootedGame.StepUntil(() => (string)wvd.CapitalItems.DataList[1].OperationBtnText == "Capital war operation info 5", "Xuchang's war ready");
            int ready = mGame.Click("OperationBtn#" + WorldTests.RowElementOf("OperationBtn", wvd.CapitalItems.DataList[1]), "CAPITAL_WAR_READY");
            CapitalWarReadyViewData vd = mGame.ViewDataOf<CapitalWarReadyViewData>(ready);
            Assert.StartsWith("Capital war ready time info: 29m", (string)vd.TimeText);
            BootedGame.StepUntil(() => ((string)vd.AttackText).EndsWith(" 1") && ((string)vd.DefendText).StartsWith("1 ") && vd.RankItemList.Count == 1, "both sides' ranks");
            Assert.Contains(XUCHANG_LEGION, (string)vd.DefendText);
            Assert.Equal(GameAtHome.ROLE_NAME, (string)vd.RankItemList.DataList[0].Name);
            Assert.Equal("Capital war ready capicity infoCapital war ready no capicity info", (string)vd.CapicityText);
            mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME).Resources[(int)ResourcesType.SILVER] = 10000;
            Assert.StartsWith("clicked", Commands.Run("click CoinBtn"));
            mGame.WaitFloat("Capital war ready inspire success");
            Assert.EndsWith("+5%", (string)vd.CapicityText);
            Assert.Equal("2000", (string)vd.CoinCostText);
            Assert.Equal(9000, mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME).Resources[(int)ResourcesType.SILVER]);
            mGame.CloseBackHome(ready, war);
            mGame.Server.EndCapitalWarStage();
            mGame.Server.EndCapitalWarStage();
        }

        // An applicant's troop stays at the capital for the war (a quest): the row opens TROOP_DETAILS on it, whose
        // CancelBtn, confirmed, cancels the application and brings the troop home.
        [Fact]
        public void AnApplicantCancelsFromItsTroopHeldAtTheCapital()
        {
            int war = BothApplyForXuchang(mGame);
            WorldService world = mGame.Get<WorldService>();
            Func<QuestTask> held = () => world.GetInitiativeQTs().Filter(q => q.TaskType == QuestType.CAPITAL_WAR
                && ((CapitalPlace)q.Place).Model.ItemID == XUCHANG).GetFirst().Value;
            BootedGame.StepUntil(() => held() != null && held().IsExecute, "the troop held at Xuchang");
            // reopened, CAPITAL_WAR lists its rows anew: the stage's timer that steps them runs on the frames' clock, which
            // a long run takes past the server's stage
            mGame.CloseBackHome(war);
            mGame.Opened.Remove("CAPITAL_WAR");
            war = mGame.Get<SGViewFacade>().OpenCapitalWar();
            mGame.WaitEntered("CAPITAL_WAR");
            CapitalWarViewData vd = mGame.ViewDataOf<CapitalWarViewData>(war);
            BootedGame.StepUntil(() => (string)vd.CapitalItems.DataList[1].OperationBtnText == "Capital war operation info 4", "the row offering to cancel");
            int details = mGame.Click("OperationBtn#" + WorldTests.RowElementOf("OperationBtn", vd.CapitalItems.DataList[1]), "TROOP_DETAILS");
            mGame.Click("CancelBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitFloat("Capital war cancel apply info");
            mGame.WaitClosed(details);
            BootedGame.StepUntil(() => !mGame.Get<CapitalWarService>().GetCapitalInfo(XUCHANG).Applied && held() == null, "the troop home, not applied");
            mGame.CloseBackHome(war);
        }

        internal const int XUCHANG = 1034000002;
        internal const string XUCHANG_LEGION = "许都";

        // Xuchang held by another legion (许都: its chief 荀彧 raided its two guards), whose chief applies for its war with
        // ten soldiers; the player (in its own legion) applies from CAPITAL_WAR's Xuchang row with its capital war form.
        // Returns CAPITAL_WAR, open.
        internal static int BothApplyForXuchang(GameAtHome game)
        {
            game.CloseBackHome(LegionTests.InLegion(game));
            GameServer.Session lord = game.Peer("xuchang-lord", "荀彧");
            game.Ask(lord, PlayerRemoteService.P_LoadGame);
            game.Ask(lord, LegionRemoteService.P_Create, XUCHANG_LEGION, "", (int)LegionAcceptType.ACCEPT_REVIEW, (int)LegionCreateType.NOMAL);
            game.Server.FindPlayer("xuchang-lord").Resources[(int)ResourcesType.SYCEE] = 1000;
            EmbattledDTO form = Pavises(10);
            foreach (int guard in new[] { 1046000001, 1046000002 })
            {
                if (game.Ask(lord, WorldRemoteService.P_RaidCapital, XUCHANG, 0L, guard, form).ResultCode == 0)
                {
                    Assert.Equal(0, game.Ask(lord, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
                    Assert.Equal(0, game.Ask(lord, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
                }
            }
            Assert.Equal(0, game.Ask(lord, CapitalWarRemoteService.P_Apply, XUCHANG, form).ResultCode);
            game.Opened.Remove("CAPITAL_WAR");
            int war = game.Get<SGViewFacade>().OpenCapitalWar();
            game.WaitEntered("CAPITAL_WAR");
            CapitalWarViewData vd = game.ViewDataOf<CapitalWarViewData>(war);
            BootedGame.StepUntil(() => vd.CapitalItems.Count == 4 && vd.CapitalItems.DataList[1].ShowOperationBtn.Value, "Xuchang's war open to apply");
            int troop = game.Click("OperationBtn#" + WorldTests.RowElementOf("OperationBtn", vd.CapitalItems.DataList[1]), "TROOP");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click JoinBtn"));
            game.WaitFloat("Capital war form join success");
            game.WaitClosed(troop);
            BootedGame.StepUntil(() => game.Get<CapitalWarService>().GetCapitalInfo(XUCHANG).Applied, "applied");
            return war;
        }
        // The jobs between players of one legion (stations, a held capital raided) live here: the capital war's tests run
        // after those expecting the player in no legion.

        // A player of the same legion stations at the player's city: HOME's BeStationBtn opens CITY_STATION listing it on
        // its way, then stationed once it arrived; StandByBtn sets it standing by, ComeBackBtn sends it back.
        [Fact]
        public void ALegionMatesStationShowsInCityStationUntilSentBack()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            WorldService world = mGame.Get<WorldService>();
            GameServer.Session mate = Mate("station-mate", "孙策");
            PositionDTO at = new PositionDTO();
            at.col = world.MyPosition.Col;
            at.row = world.MyPosition.Row;
            long me = mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID;
            Assert.Equal(0, mGame.Ask(mate, WorldRemoteService.P_CityStation, me, at, Pavises(10)).ResultCode);
            BootedGame.StepUntil(() => world.HasBeStation() && Commands.FindActive("BeStationBtn") != null, "the station pushed, HOME showing it");
            int station = mGame.Click("BeStationBtn", "CITY_STATION");
            CityStationViewData vd = mGame.ViewDataOf<CityStationViewData>(station);
            BootedGame.StepUntil(() => vd.CityStationList.Count == 1, "the station listed");
            Assert.False(vd.CityStationList.DataList[0].ShowComeBackBtn.Value);
            Assert.Equal(0, mGame.Ask(mate, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
            BootedGame.StepUntil(() => vd.CityStationList.Count == 1 && vd.CityStationList.DataList[0].ShowStandByBtn.Value, "stationed");
            Assert.Equal("World stationing desc", (string)vd.CityStationList.DataList[0].TimeDesc);
            Assert.StartsWith("clicked", Commands.Run("click StandByBtn"));
            BootedGame.StepUntil(() => vd.CityStationList.DataList[0].ShowStationBtn.Value, "standing by");
            Assert.StartsWith("clicked", Commands.Run("click ComeBackBtn"));
            BootedGame.StepUntil(() => vd.CityStationList.Count == 0 && !world.HasBeStation(), "sent back");
            mGame.CloseBackHome(station);
            Assert.Equal(0, mGame.Ask(mate, LegionRemoteService.P_Quit).ResultCode);
        }

        // The player stations at a legion mate's city from its COMMON_PLAYER_INFO (StationBtn, TROOP's BattleBtn): the
        // march arrives and stays there until the player calls it back.
        [Fact]
        public void ThePlayerStationsAtALegionMatesCityAndCallsItBack()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            WorldService world = mGame.Get<WorldService>();
            WorldViewData wvd = mGame.ViewDataOf<WorldViewData>(mGame.Opened["WORLD"]);
            GameServer.Session mate = Mate("station-host", "周瑜");
            Pos pos = mGame.Ask(mate, PlayerRemoteService.P_LoadGame).GetBody<GameDTO>().location.ToPos();
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            Commands.Run("type WorldLocXInput " + pos.Col);
            Commands.Run("type WorldLocYInput " + pos.Row);
            Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
            BootedGame.StepUntil(() => wvd.Overseas.PlaceDic.ContainsKey(pos) && wvd.Overseas.PlaceDic[pos] is CityPlaceViewData, "周瑜's city in view");
            int info = mGame.Click(WorldTests.PlaceButton(wvd.Overseas.PlaceDic[pos]), "COMMON_PLAYER_INFO");
            BootedGame.StepUntil(() => mGame.ViewDataOf<CommonPlayerInfoViewData>(info).ShowStationBtn.Value, "stationing offered");
            Assert.DoesNotContain(Commands.FindActive("CommonPlayerInfoPanel").GetComponentsInChildren<UnityEngine.Transform>(),
                t => t.name == "AttackBtn" && t.gameObject.activeInHierarchy);  // a legion mate is not robbed
            int troop = mGame.Click("StationBtn", "TROOP");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click BattleBtn"));
            Func<QuestTask> march = () => world.GetInitiativeQTs().Filter(q => q.TaskType == QuestType.CITY_STATION).GetFirst().Value;
            BootedGame.StepUntil(() => march() != null, "the station's march");
            world.MarchSpeedUp(march().ID);
            BootedGame.StepUntil(() => march().IsExecute && march().IsStation, "stationed");
            UnityEngine.Engine.Step(60);
            Assert.True(march().IsExecute);
            world.ComeBack(march().ID);
            BootedGame.StepUntil(() => march().IsComeBack, "coming back");
            world.MarchSpeedUp(march().ID);
            BootedGame.StepUntil(() => march() == null, "home again");
            mGame.CloseBackHome(troop);
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");
            Assert.Equal(0, mGame.Ask(mate, LegionRemoteService.P_Quit).ResultCode);
        }

        // With its legion holding Chengdu, the player stations there from CAPITAL's StationBtn (CAPITAL_STATION_LIST's
        // MemberStationBtn, TROOP's BattleBtn); the list shows it stationed until Chengdu's lord sends it back.
        [Fact]
        public void ThePlayerStationsAtACapitalItsLegionHolds()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            WorldService world = mGame.Get<WorldService>();
            GameServer.Session lord = Mate("capital-lord", "甘宁");
            HoldChengdu(lord);
            int capital = OpenChengdu();
            BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalViewData>(capital).ShowStationBtn.Value, "Chengdu held by the legion");
            int list = mGame.Click("CapitalPanel/StationBtn", "CAPITAL_STATION_LIST");
            int troop = mGame.Click("MemberStationBtn", "TROOP");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            string power = ((string)mGame.ViewDataOf<TroopViewData>(troop).TroopSet.TroopForm.PowerDesc).Replace("Troop power desc: ", "");
            Assert.StartsWith("clicked", Commands.Run("click BattleBtn"));
            Func<QuestTask> march = () => world.GetInitiativeQTs().Filter(q => q.TaskType == QuestType.CAPITAL_STATION).GetFirst().Value;
            BootedGame.StepUntil(() => march() != null, "the station's march");
            world.MarchSpeedUp(march().ID);
            BootedGame.StepUntil(() => march().IsExecute, "stationed");
            mGame.CloseBackHome(troop, capital);
            capital = OpenChengdu();
            BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalViewData>(capital).ShowStationBtn.Value, "Chengdu's capital");
            list = mGame.Click("CapitalPanel/StationBtn", "CAPITAL_STATION_LIST");
            CapitalStationListVD vd = mGame.ViewDataOf<CapitalStationListVD>(list);
            BootedGame.StepUntil(() => vd.StationList.Count == 1, "the station listed");
            Assert.Equal("World stationing desc", (string)vd.StationList.DataList[0].State);
            Assert.Equal("World capital item power: " + power, (string)vd.StationList.DataList[0].Power);  // the form's, as TROOP showed it
            // the capital's lord sends it back
            long me = mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID;
            Assert.Equal(0, mGame.Ask(lord, WorldRemoteService.P_RejectCapitalStation, CHENGDU, me, march().ID).ResultCode);
            BootedGame.StepUntil(() => march().IsComeBack && vd.StationList.Count == 0, "sent back");
            world.MarchSpeedUp(march().ID);
            BootedGame.StepUntil(() => march() == null, "home again");
            mGame.CloseBackHome(list, capital);
            LeaveWorld();
            Assert.Equal(0, mGame.Ask(lord, LegionRemoteService.P_Quit).ResultCode);
        }

        // CAPITAL_ATTACK_LIST lists a capital's NPC guards (Luoyang's) with their troop's power (NTR$normal_1_1's); its
        // CheckBtn scouts one for energy: DETECT_REPORT on the capital, listing the troop's soldiers. Held by another
        // legion (its 60% guard raided), Luoyang lists no NPC guard: a held capital's guards are its stations (none).
        [Fact]
        public void ACapitalsGuardIsScouted()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            int capital = OpenLuoyang();
            BootedGame.StepUntil(() => (string)mGame.ViewDataOf<CapitalViewData>(capital).CapitalName == "洛阳", "Luoyang's capital");
            int list = mGame.Click("AttackBtn", "CAPITAL_ATTACK_LIST");
            BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalAttackListVD>(list).AttackList.Count > 0, "the guards listed");
            Assert.Equal("World capital item power: 300", (string)mGame.ViewDataOf<CapitalAttackListVD>(list).AttackList.DataList[0].Power);
            long energy = mGame.Get<Assets.Src.SG.M.MResources.ResourcesService>().GetResourceNum(ResourcesType.ENERGY);
            mGame.Close(mGame.Click("CheckBtn", "NORMAL_CONFIRM_BOX"));
            int detect = mGame.Click("SureBtn", "DETECT_REPORT");
            BasicDetectReport report = (BasicDetectReport)mGame.ViewDataOf<ReportViewData>(detect).Report.Value;
            Assert.True(report.DetectPlace.IsCapital());
            Assert.False(report.CanAttack);
            Assert.Equal(new[] { "黄巾兵 50", "黄巾兵 50", "黄巾兵 50" }, report.TroopThumb.FormFighterList.Select(f => f.Model.Name + " " + f.Num));
            BootedGame.StepUntil(() => mGame.Get<Assets.Src.SG.M.MResources.ResourcesService>().GetResourceNum(ResourcesType.ENERGY) == energy - 1, "the energy spent");
            mGame.CloseBackHome(detect, capital);

            GameServer.Session lord = mGame.Peer("luoyang-lord", "董承");
            mGame.Ask(lord, PlayerRemoteService.P_LoadGame);
            Assert.Equal(0, mGame.Ask(lord, LegionRemoteService.P_Create, "汉室", "", (int)LegionAcceptType.ACCEPT_AUTO, (int)LegionCreateType.NOMAL).ResultCode);
            Assert.Equal(0, mGame.Ask(lord, WorldRemoteService.P_RaidCapital, 1034000001, 0L, 1046000001, Pavises(10)).ResultCode);
            Assert.Equal(0, mGame.Ask(lord, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
            capital = OpenLuoyang();
            BootedGame.StepUntil(() => ((string)mGame.ViewDataOf<CapitalViewData>(capital).HolderName).Contains("董承"), "Luoyang held by 董承");
            list = mGame.Click("AttackBtn", "CAPITAL_ATTACK_LIST");
            BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalAttackListVD>(list).ShowNoStationDesc.Value, "no station at Luoyang");
            Assert.Equal(0, mGame.ViewDataOf<CapitalAttackListVD>(list).AttackList.Count);
            mGame.CloseBackHome(list, capital);
            LeaveWorld();
            Assert.Equal(0, mGame.Ask(lord, LegionRemoteService.P_Dismiss).ResultCode);
        }

        // Chengdu held by another legion with its lord's station: CAPITAL_ATTACK_LIST's CheckPlayerBtn scouts the station,
        // the report naming the holding legion and its lord (not the NPC's); its AttackPlayerBtn raids the station, whose
        // report mail (ROB_BATTLE_REPORT) names the station's player and legion as the shares' payer.
        [Fact]
        public void AHeldCapitalsStationIsScoutedAndRaidedTheReportsNamingItsPlayerAndLegion()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            GameServer.Session lord = mGame.Peer("scouted-lord", "黄忠");
            mGame.Ask(lord, PlayerRemoteService.P_LoadGame);
            Assert.Equal(0, mGame.Ask(lord, LegionRemoteService.P_Create, "荆州军", "", (int)LegionAcceptType.ACCEPT_AUTO, (int)LegionCreateType.NOMAL).ResultCode);
            HoldChengdu(lord);
            Assert.Equal(0, mGame.Ask(lord, WorldRemoteService.P_CapitalStation, CHENGDU, Pavises(10)).ResultCode);
            Assert.Equal(0, mGame.Ask(lord, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
            int capital = OpenChengdu();
            BootedGame.StepUntil(() => ((string)mGame.ViewDataOf<CapitalViewData>(capital).HolderName).Contains("黄忠"), "Chengdu held by 黄忠");
            int list = mGame.Click("AttackBtn", "CAPITAL_ATTACK_LIST");
            BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalAttackListVD>(list).AttackList.Count == 1, "the station listed");
            mGame.Close(mGame.Click("CheckPlayerBtn", "NORMAL_CONFIRM_BOX"));
            int detect = mGame.Click("SureBtn", "DETECT_REPORT");
            string desc = mGame.ViewDataOf<ReportViewData>(detect).MineDetectInfoVD.Desc;
            Assert.Contains("荆州军", desc);
            Assert.Contains("黄忠", desc);
            mGame.Close(detect);
            BootedGame.StepUntil(() => SGGame.Ins.RootGraphicRaycaster.enabled, "the report gone, taps taken again");
            list = mGame.Click("TabContent0/AttackBtn", "CAPITAL_ATTACK_LIST");
            BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalAttackListVD>(list).AttackList.Count == 1, "the station listed again");
            int troop = mGame.Click("AttackPlayerBtn", "TROOP");
            Raid(mGame);
            mGame.CloseBackHome(troop, capital);
            bool asked = false;
            FF.Event.Handler listed = () => { asked = true; };
            mGame.Get<Assets.Src.SG.M.MMail.MailEventGroup>().OnMailBoxChanged.AddHandler(listed);
            int mail = mGame.Click("MailEntry", "MAIL");
            MailViewData mvd = mGame.ViewDataOf<MailViewData>(mail);
            Assert.StartsWith("clicked", Commands.Run("click Tabbar(Clone)/TabList/ItemTemplate#4")); // the reports' tab
            Func<MailInfoViewData> row = () => mvd.MailListVD.DataList.Where(m => (string)m.Title == "攻占战报")
                .OrderByDescending(m => m.MailID.Value).FirstOrDefault();
            BootedGame.StepUntil(() => asked, "the mails asked for");
            long newest = mGame.Get<Assets.Src.SG.M.MMail.MailService>().GetMailBox(mvd.BoxType).MailStream.ToList().Max(m => m.ID);
            BootedGame.StepUntil(() => row() != null && row().MailID.Value == newest, "the raid's report listed");
            mGame.Get<Assets.Src.SG.M.MMail.MailEventGroup>().OnMailBoxChanged.RemoveHandler(listed);
            int report = mGame.Click("MailItem#" + WorldTests.RowElementOf("MailItem", row()), "ROB_BATTLE_REPORT");
            string occupied = mGame.ViewDataOf<ReportViewData>(report).CityOccupyVD.Desc;
            Assert.Contains("黄忠", occupied);
            Assert.Contains("荆州军", occupied);
            mGame.CloseBackHome(report, mail);
            LeaveWorld();
            // 黄忠's station home, its legion takes the guard back (Chengdu held by it as before)
            Assert.Equal(0, mGame.Ask(lord, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
            HoldChengdu(lord);
            Assert.Equal(0, mGame.Ask(lord, LegionRemoteService.P_Dismiss).ResultCode);
        }

        // Another legion's player raiding Chengdu, which the player's legion holds with a station: the raid is pushed to
        // the player (HOME's CapitalAttackedBtn), CAPITAL_ATTACKED lists it on its way; arrived, it is gone and Chengdu is
        // the raiders' legion's.
        [Fact]
        public void ARaidOfTheLegionsCapitalShowsInCapitalAttacked()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            WorldService world = mGame.Get<WorldService>();
            GameServer.Session lord = Mate("attacked-lord", "太史慈");
            HoldChengdu(lord);
            Assert.Equal(0, mGame.Ask(lord, WorldRemoteService.P_CapitalStation, CHENGDU, Pavises(10)).ResultCode);
            GameServer.Session raider = mGame.Peer("capital-raider", "陆逊");
            mGame.Ask(raider, PlayerRemoteService.P_LoadGame);
            Assert.Equal(0, mGame.Ask(raider, LegionRemoteService.P_Create, "东吴水军", "", (int)LegionAcceptType.ACCEPT_AUTO, (int)LegionCreateType.NOMAL).ResultCode);
            Assert.Equal(0, mGame.Ask(raider, WorldRemoteService.P_RaidCapital, CHENGDU, 0L, 1046000001, Pavises(10)).ResultCode);
            BootedGame.StepUntil(() => world.CapitalBeRaid() && Commands.FindActive("CapitalAttackedBtn") != null, "the raid pushed, HOME showing it");
            bool asked = false;
            FF.Event.Handler listed = () => { asked = true; };
            mGame.Get<WorldEventGroup>().onGetCAttackedListSucc.AddHandler(listed);
            int attacked = mGame.Click("CapitalAttackedBtn", "CAPITAL_ATTACKED");
            CapitalAttackedViewData vd = mGame.ViewDataOf<CapitalAttackedViewData>(attacked);
            BootedGame.StepUntil(() => asked && vd.AttackedList.Count == 1, "the raids asked for, the raid listed");
            mGame.Get<WorldEventGroup>().onGetCAttackedListSucc.RemoveHandler(listed);
            Assert.Equal("", (string)vd.UnHoldDesc);
            Assert.Equal(0, mGame.Ask(raider, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
            BootedGame.StepUntil(() => vd.AttackedList.Count == 0 && !world.CapitalBeRaid(), "the raid gone");
            BootedGame.StepUntil(() => world.GetHomeland(Nation.SHU).Value.LegionName == "东吴水军", "Chengdu the raiders'");
            mGame.CloseBackHome(attacked);
            Assert.Equal(0, mGame.Ask(raider, LegionRemoteService.P_Dismiss).ResultCode);
            Assert.Equal(0, mGame.Ask(lord, LegionRemoteService.P_Quit).ResultCode);
        }

        private const int CHENGDU = 1034000003;

        // A player joining the player's legion (accepted by the player where the legion reviews its applicants).
        private GameServer.Session Mate(string account, string name)
        {
            LegionService legions = mGame.Get<LegionService>();
            GameServer.Session mate = mGame.Peer(account, name);
            mGame.Ask(mate, PlayerRemoteService.P_LoadGame);
            if (mGame.Ask(mate, LegionRemoteService.P_Apply, legions.Legion.ID).GetBody<BooleanListDTO>().values[0])
            {
                legions.GetLegionMembers();
            }
            else
            {
                legions.AcceptApplicant(mate.Player.PlayerID);
            }
            BootedGame.StepUntil(() => legions.MemberList.Exists(m => m.PlayerID == mate.Player.PlayerID), name + " a member");
            return mate;
        }

        // The mate raids Chengdu's guards its legion does not hold yet: the legion holds Chengdu, the mate its lord.
        private void HoldChengdu(GameServer.Session mate)
        {
            foreach (int guard in new[] { 1046000001, 1046000002 })
            {
                if (mGame.Ask(mate, WorldRemoteService.P_RaidCapital, CHENGDU, 0L, guard, Pavises(10)).ResultCode == 0)
                {
                    Assert.Equal(0, mGame.Ask(mate, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
                    Assert.Equal(0, mGame.Ask(mate, WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
                }
            }
        }

        // TROOP's most power sent on a capital raid (its BattleBtn), the march sped up there (the target beaten) and back.
        internal static void Raid(GameAtHome game)
        {
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click BattleBtn"));
            WorldService world = game.Get<WorldService>();
            Func<QuestTask> raid = () => world.GetInitiativeQTs().Filter(q => q.TaskType == QuestType.CAPITAL_RAID).GetFirst().Value;
            BootedGame.StepUntil(() => raid() != null, "the raid's march");
            world.MarchSpeedUp(raid().ID);
            BootedGame.StepUntil(() => raid().TaskState == QuestState.COME_BACK, "the raid's target beaten");
            world.MarchSpeedUp(raid().ID);
            BootedGame.StepUntil(() => raid() == null, "home again");
        }

        // A form of that many pavises (SOL$pavise), as another player sends its troop.
        internal static EmbattledDTO Pavises(int number)
        {
            EmbattledDTO form = new EmbattledDTO();
            form.indexes = new List<FormIndexDTO>();
            FormIndexDTO soldier = new FormIndexDTO();
            soldier.fighter = 1080000001; // SOL$pavise
            soldier.number = number;
            form.indexes.Add(soldier);
            return form;
        }

        private int OpenChengdu()
        {
            return OpenCapitalAt(Pos.Create(100, 350));
        }

        private int OpenLuoyang()
        {
            return OpenCapitalAt(Pos.Create(250, 250));
        }

        // CAPITAL from the capital's place on the map.
        private int OpenCapitalAt(Pos at)
        {
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(mGame.Opened["WORLD"]);
            Commands.Run("click MainCity");
            Commands.Run("type WorldLocXInput " + at.Col);
            Commands.Run("type WorldLocYInput " + at.Row);
            Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(at), "the capital in view");
            return mGame.Click(WorldTests.PlaceButton(vd.Overseas.PlaceDic[at]), "CAPITAL");
        }

        private void LeaveWorld()
        {
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => mGame.Get<WorldService>().State == WorldState.MAIN_CITY, "the world back in the city");
        }
    }
}
