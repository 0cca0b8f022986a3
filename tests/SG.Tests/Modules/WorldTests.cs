/*
 * Drives the running game through the world map on HOME the way a player would. Each test uses the
 * shared GameAtHome and taps objects by name through Commands, then steps the engine until a
 * condition holds. Peers stand in as other players on the game server, so robberies and scouting
 * have real targets. PlaceButton and RowElementOf turn view data into the Name#k names Commands
 * taps by, and both walk the active scene with AddAll. The tests that take the world overseas
 * bring it back to MAIN_CITY before they end, because the game carries over from test to test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Common;
using Player;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    /// <summary>
    /// Every test in the Home collection gets the same GameAtHome, so what one test leaves behind
    /// is where the next one starts: resources, marks, peers on the server and the world's state.
    /// </summary>
    [Collection("Home")]
    public class WorldTests
    {
        /// <summary>
        /// The shared game, already past the start, with HOME and WORLD open.
        /// </summary>
        private readonly GameAtHome mGame;

        public WorldTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheWorldGoesOverseasAtThePlayersPositionAndBackToTheCity()
        {
            WorldService world = mGame.Get<WorldService>();
            // the start opens WORLD under HOME
            int id = mGame.Opened["WORLD"];
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(id);

            // ChangeaWorldState answers true when it switches the world and false when the world
            // is already in that state, as the second call shows.
            Assert.True(world.ChangeaWorldState(WorldState.OVERSEAS));
            Assert.False(world.ChangeaWorldState(WorldState.OVERSEAS));
            // The view data's bound values follow the service only as frames pass, so the engine
            // is stepped before they are read.
            Engine.Step(30);
            Assert.Equal(WorldState.OVERSEAS, vd.State.Value);
            Assert.Equal(world.MyPosition, vd.Overseas.SelfPos.Value);

            // the places in view the game server gives (loaded at the start, before CREATE_ROLE names the role): the player's own city, a mine wherever col and row are 1 modulo 5
            Pos minePos = Pos.Create(world.MyPosition.Col + (6 - world.MyPosition.Col % 5) % 5, world.MyPosition.Row + (6 - world.MyPosition.Row % 5) % 5);
            // minePos is the nearest position at or beyond the player's, in column and in row,
            // where the value is 1 modulo 5. For column 12: 12 % 5 = 2, (6 - 2) % 5 = 4, giving
            // 16. For column 11: (6 - 1) % 5 = 0, so it stays 11. For column 10: (6 - 0) % 5 = 1,
            // giving 11.
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(minePos), "the overseas places");
            CityPlaceViewData city = Assert.IsType<CityPlaceViewData>(vd.Overseas.PlaceDic[world.MyPosition]);
            Assert.True(city.CityPlace.Value.IsMyself);
            Assert.IsType<MinePlaceViewData>(vd.Overseas.PlaceDic[minePos]);
            // The capital's place is not loaded while the map is on the player's city, so GetPlace
            // finds nothing there until LocationPosBtn moves the view.
            Assert.Null(world.GetPlace<CapitalPlace>(Pos.Create(250, 250)));
            // HOME's LocationPosBtn takes the map to the position typed: Luoyang, whose Place opens CAPITAL on it, held by its NPC lord as the game server says
            Commands.Run("type WorldLocXInput 250");
            Commands.Run("type WorldLocYInput 250");
            Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(Pos.Create(250, 250)), "Luoyang in view");
            CapitalPlace luoyang = world.GetPlace<CapitalPlace>(Pos.Create(250, 250));
            Assert.Equal("洛阳", luoyang.Name);
            Assert.Equal(Nation.QUN, luoyang.Homeland.Nation);
            // Moving the view to the capital drops the places it left, so the mine near the
            // player's city is no longer in PlaceDic.
            Assert.False(vd.Overseas.PlaceDic.ContainsKey(minePos));
            // PlaceButton turns the capital's view data into the Place#k name that Commands taps.
            int capital = mGame.Click(PlaceButton(vd.Overseas.PlaceDic[Pos.Create(250, 250)]), "CAPITAL");
            CapitalViewData cvd = mGame.ViewDataOf<CapitalViewData>(capital);
            BootedGame.StepUntil(() => (string)cvd.CapitalName == "洛阳", "Luoyang's capital");
            Assert.Equal("World capital holder name: 董卓", (string)cvd.HolderName);
            mGame.CloseBackHome(capital);
            // LocationSelfBtn takes it back to the player's city; the mine's Place opens MINE_INFO on it
            Assert.StartsWith("clicked", Commands.Run("click LocationSelfBtn"));
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(minePos), "the mine in view again");
            // the mine's Place opens MINE_INFO: its CheckBtn scouts the mine for energy (DETECT_REPORT), its MarkBtn opens MARK_INFO
            int mineInfo = mGame.Click(PlaceButton(vd.Overseas.PlaceDic[minePos]), "MINE_INFO");
            mGame.Close(mGame.Click("CheckBtn", "NORMAL_CONFIRM_BOX"));
            int detect = mGame.Click("SureBtn", "DETECT_REPORT");
            Assert.Equal(minePos, ((BasicDetectReport)mGame.ViewDataOf<ReportViewData>(detect).Report.Value).DetectPlace.Position);
            mGame.CloseBackHome(detect);
            // The report was closed back to HOME, so MINE_INFO is opened again from the mine's
            // Place to reach its MarkBtn.
            mGame.Click(PlaceButton(vd.Overseas.PlaceDic[minePos]), "MINE_INFO");
            int mark = mGame.Click("MarkBtn", "MARK_INFO");
            Assert.Equal(minePos, mGame.ViewDataOf<MarkInfoViewData>(mark).Position.Value);
            mGame.CloseBackHome(mark);
            mineInfo = mGame.Click(PlaceButton(vd.Overseas.PlaceDic[minePos]), "MINE_INFO");
            MinePlace mine = mGame.ViewDataOf<MineInfoViewData>(mineInfo).MinePlace.Value;
            Assert.Equal(minePos, mine.Position);
            // A level 3 mine, for example, must report a TotalOutput of 3000.
            Assert.Equal(1000 * mine.Level, mine.TotalOutput); // TROOP's gathering row reads it (it showed 0/0)
            Assert.StartsWith("World level info desc: " + mine.Level + " " + mine.Name, (string)mGame.ViewDataOf<MineInfoViewData>(mineInfo).Name);
            // its AttackBtn opens TROOP on the jobs form, the march's time counted from the form's march speed
            int troop = mGame.Click("AttackBtn", "TROOP");
            TroopViewData tvd = mGame.ViewDataOf<TroopViewData>(troop);
            Assert.NotEqual("", (string)tvd.TroopSet.TroopForm.TimeDesc);
            // These are the IDs of the marches already under way, so the march this attack starts
            // is the first quest whose ID is not among them.
            IList<long> before = world.GetInitiativeQTs().Map(q => q.ID).ToList();
            // The two soldier counts are summed here and compared with the same sum later, to see
            // the march take soldiers out of the city and bring them back.
            long home = mGame.Get<BarracksService>().GetSoldier(1080000001).Number + mGame.Get<BarracksService>().GetSoldier(1080000002).Number;
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click BattleBtn"));
            // the march goes (GO_TO), its soldiers out of the city; sped up it gathers (EXECUTE), called back at once it
            // comes back, sped up it is home with its soldiers and the little it gathered, not the mine's whole resource
            Func<QuestTask> march = () => world.GetInitiativeQTs().Filter(q => !before.Contains(q.ID)).GetFirst().Value;
            BarracksService barracks = mGame.Get<BarracksService>();
            Func<long> soldiers = () => barracks.GetSoldier(1080000001).Number + barracks.GetSoldier(1080000002).Number;
            // march() gives null until the new quest is pushed to the client.
            BootedGame.StepUntil(() => march() != null, "the march's quest pushed");
            BootedGame.StepUntil(() => soldiers() < home, "the soldiers gone from the city");
            QuestTask quest = march();
            Assert.True(quest.IsGoto);
            Assert.Equal(mine.Position, quest.Place.Position);
            // A speed-up on a GO_TO march brings it to the mine, where it turns to EXECUTE; the
            // speed-up after ComeBack brings it home.
            world.MarchSpeedUp(quest.ID);
            BootedGame.StepUntil(() => march().TaskState == QuestState.EXECUTE, "gathering");
            Assert.True(world.GetPlace<MinePlace>(mine.Position).Collecting);
            world.ComeBack(quest.ID);
            BootedGame.StepUntil(() => march().TaskState == QuestState.COME_BACK, "coming back");
            ResourcesService resources = mGame.Get<ResourcesService>();
            // had is read while the march is still coming back, so gathered counts only what its
            // arrival adds to iron, wood and food.
            long had = resources.GetResourceNum(ResourcesType.IRON) + resources.GetResourceNum(ResourcesType.WOOD) + resources.GetResourceNum(ResourcesType.FOOD);
            world.MarchSpeedUp(quest.ID);
            BootedGame.StepUntil(() => march() == null && soldiers() == home, "home again with its soldiers");
            long gathered = resources.GetResourceNum(ResourcesType.IRON) + resources.GetResourceNum(ResourcesType.WOOD)
                + resources.GetResourceNum(ResourcesType.FOOD) - had;
            // The haul is capped at a tenth of the mine's output. A level 3 mine allows 0 to 300
            // of its 3000.
            Assert.InRange(gathered, 0, 1000 * mine.Level / 10);
            mGame.CloseBackHome(troop, mineInfo);

            // The test leaves the world back in the city for the tests that follow it.
            Assert.True(world.ChangeaWorldState(WorldState.MAIN_CITY));
            Engine.Step(5);
            Assert.Equal(WorldState.MAIN_CITY, vd.State.Value);
        }

        // Another player's city on the map opens COMMON_PLAYER_INFO: CheckBtn scouts it for energy (DETECT_REPORT, the
        // city's resources and the soldiers of its city defence form), AttackBtn marches the form to rob it; arrived, a
        // tenth of its iron, wood and food is the robber's and both get a report mail (ROB_BATTLE_REPORT).
        [Fact]
        public void AnotherPlayersCityIsScoutedAndRobbed()
        {
            WorldService world = mGame.Get<WorldService>();
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(mGame.Opened["WORLD"]);
            // The peer is a second session on the game server, playing another player whose city
            // is the target.
            GameServer.Session peer = mGame.Peer("rob-peer", "吕布");
            // The peer's P_LoadGame answer gives the position of its city, which is where the map
            // is moved.
            Pos pos = mGame.Ask(peer, Assets.Src.SG.Server.Service.PlayerRemoteService.P_LoadGame).GetBody<GameDTO>().location.ToPos();
            GameServer.PlayerRecord robbed = mGame.Server.FindPlayer("rob-peer");
            EmbattledDTO defence = CapitalWarTests.Pavises(100);
            // The peer's city defence form is set to 100 of Pavises' soldiers, which the scout
            // report must show as its single fighter.
            mGame.Ask(peer, Assets.Src.SG.Server.Service.FormRemoteService.P_Embattled, 1021000001, defence); // FOR$main_city
            // MainCity takes the world overseas, so that the typed position moves the map.
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            Commands.Run("type WorldLocXInput " + pos.Col);
            Commands.Run("type WorldLocYInput " + pos.Row);
            Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
            // The wait lasts until the position holds the peer's city itself, not just any place
            // loaded there.
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(pos) && vd.Overseas.PlaceDic[pos] is CityPlaceViewData, "吕布's city in view");
            PlaceViewData city = vd.Overseas.PlaceDic[pos];
            int info = mGame.Click(PlaceButton(city), "COMMON_PLAYER_INFO");
            mGame.Close(mGame.Click("CheckBtn", "NORMAL_CONFIRM_BOX"));
            int detect = mGame.Click("SureBtn", "DETECT_REPORT");
            BasicDetectReport report = (BasicDetectReport)mGame.ViewDataOf<ReportViewData>(detect).Report.Value;
            Assert.Equal("吕布", report.DetectPlace.Name);
            // The first award of the report's city resources is compared with the server's record
            // of the peer's iron.
            Assert.Equal(robbed.Resources[(int)ResourcesType.IRON], report.CityResInfo.AwardList[0].Num);
            Assert.Equal("盾兵 100", report.TroopThumb.FormFighterList.Single().Model.Name + " " + report.TroopThumb.FormFighterList.Single().Num);
            mGame.CloseBackHome(detect);

            mGame.Click(PlaceButton(city), "COMMON_PLAYER_INFO");
            BootedGame.StepUntil(() => Commands.FindActive("AttackBtn") != null, "robbing offered");
            // The peer's city offers robbing but not stationing.
            Assert.Null(Commands.FindActive("StationBtn"));
            int troop = mGame.Click("AttackBtn", "TROOP");
            ResourcesService resources = mGame.Get<ResourcesService>();
            // Both iron counts are taken before the march, because the robbery moves a tenth of
            // the peer's iron. With 1234 iron, 123 goes to the player and 1111 stays with the
            // peer.
            long iron = resources.GetResourceNum(ResourcesType.IRON), robbedIron = robbed.Resources[(int)ResourcesType.IRON];
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click BattleBtn"));
            // The robbery's march is found by its ROB type; no march IDs are taken beforehand
            // here.
            Func<QuestTask> march = () => world.GetInitiativeQTs().Filter(q => q.TaskType == QuestType.ROB).GetFirst().Value;
            BootedGame.StepUntil(() => march() != null, "the robbery's march");
            world.MarchSpeedUp(march().ID);
            // The first speed-up lets the robbery arrive and turns the march to COME_BACK; the
            // loot is then checked before the second speed-up brings the march home.
            BootedGame.StepUntil(() => march() != null && march().TaskState == QuestState.COME_BACK, "the robbery done");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.IRON) == iron + robbedIron / 10, "the iron robbed");
            Assert.Equal(robbedIron - robbedIron / 10, robbed.Resources[(int)ResourcesType.IRON]);
            world.MarchSpeedUp(march().ID);
            BootedGame.StepUntil(() => march() == null, "home again");
            mGame.CloseBackHome(troop);
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            // WorldEntry takes the world back to MAIN_CITY for the tests that follow.
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");
        }

        // Another player robbing the player's city: the march is pushed to it, HOME's CityAttackedBtn opens BE_ROBBED
        // listing it; arrived, a tenth of the city's iron is gone and the robbery leaves the list.
        [Fact]
        public void ARobberyOfThePlayersCityShowsInBeRobbedUntilItArrives()
        {
            WorldService world = mGame.Get<WorldService>();
            GameServer.Session peer = mGame.Peer("robber-peer", "董卓");
            mGame.Ask(peer, Assets.Src.SG.Server.Service.PlayerRemoteService.P_LoadGame);
            GameServer.PlayerRecord self = mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME);
            EmbattledDTO form = CapitalWarTests.Pavises(10);
            // The robbery's target position is built from the player's own position, so the peer
            // robs this player's city.
            PositionDTO at = new PositionDTO();
            at.col = world.MyPosition.Col;
            at.row = world.MyPosition.Row;
            // A ResultCode of 0 is the server's answer that the robbery started.
            Assert.Equal(0, mGame.Ask(peer, Assets.Src.SG.Server.Service.WorldRemoteService.P_RobCity, self.PlayerID, at, form).ResultCode);
            // The wait covers both the world service's flag and HOME's button, since the tap on
            // the button comes next.
            BootedGame.StepUntil(() => world.HasBeRobbed() && Commands.FindActive("CityAttackedBtn") != null, "the robbery pushed, HOME showing it");
            int robbed = mGame.Click("CityAttackedBtn", "BE_ROBBED");
            BeRobbedViewData vd = mGame.ViewDataOf<BeRobbedViewData>(robbed);
            BootedGame.StepUntil(() => vd.BeRobbedList.Count == 1, "the robbery listed");
            ResourcesService resources = mGame.Get<ResourcesService>();
            // Iron is read before the robber arrives. With 5000 iron, the player keeps 4500.
            long iron = resources.GetResourceNum(ResourcesType.IRON);
            // the robber speeds its march up (sycee granted as a payment would)
            mGame.Server.FindPlayer("robber-peer").Resources[(int)ResourcesType.SYCEE] = 1000;
            // The server takes the robber's march by this quest ID.
            Assert.Equal(0, mGame.Ask(peer, Assets.Src.SG.Server.Service.WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
            BootedGame.StepUntil(() => vd.BeRobbedList.Count == 0 && !world.HasBeRobbed(), "the robbery gone from the list");
            Assert.Equal(iron - iron / 10, resources.GetResourceNum(ResourcesType.IRON));
            mGame.CloseBackHome(robbed);
        }

        // A city robbed below PLAYER_PROSPERITY_RUIN_PERCENT of its prosperity (a quarter of it a robbery: three of them)
        // is ruined: its place on the map shows the RuinFlag, which opens RUINER_INFO on its robber.
        [Fact]
        public void ACityRobbedBelowItsRuinProsperityShowsItsRuinerInRuinerInfo()
        {
            WorldService world = mGame.Get<WorldService>();
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(mGame.Opened["WORLD"]);
            GameServer.Session robber = mGame.Peer("ruin-robber", "张角");
            GameServer.Session robbed = mGame.Peer("ruin-robbed", "张宝");
            mGame.Ask(robber, Assets.Src.SG.Server.Service.PlayerRemoteService.P_LoadGame);
            PositionDTO at = mGame.Ask(robbed, Assets.Src.SG.Server.Service.PlayerRemoteService.P_LoadGame).GetBody<GameDTO>().location;
            GameServer.PlayerRecord r = mGame.Server.FindPlayer("ruin-robber");
            // Sycee pays for the speed-ups in the loop below; energy is set on the robber too.
            r.Resources[(int)ResourcesType.SYCEE] = 1000;
            r.Resources[(int)ResourcesType.ENERGY] = 100;
            EmbattledDTO form = CapitalWarTests.Pavises(10);
            // Each round robs the peer's city and speeds the march up twice, once to arrive and
            // once to come home, as in the robbery tests above. Three robberies at a quarter of
            // the prosperity each leave the city at a quarter.
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(0, mGame.Ask(robber, Assets.Src.SG.Server.Service.WorldRemoteService.P_RobCity, mGame.Server.FindPlayer("ruin-robbed").PlayerID, at, form).ResultCode);
                Assert.Equal(0, mGame.Ask(robber, Assets.Src.SG.Server.Service.WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
                Assert.Equal(0, mGame.Ask(robber, Assets.Src.SG.Server.Service.WorldRemoteService.P_MarchSpeedUp, 1040000001L).ResultCode);
            }
            Pos pos = at.ToPos();
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            Commands.Run("type WorldLocXInput " + pos.Col);
            Commands.Run("type WorldLocYInput " + pos.Row);
            Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(pos) && vd.Overseas.PlaceDic[pos] is CityPlaceViewData, "张宝's city in view");
            CityPlaceViewData city = (CityPlaceViewData)vd.Overseas.PlaceDic[pos];
            Assert.True(city.IsRuin.Value);
            // BoomLerp is the prosperity left as a fraction: 1 - 3 × 0.25 = 0.25.
            Assert.Equal(0.25f, city.BoomLerp.Value);
            // RowElementOf gives the k of the RuinFlag whose catcher holds this city's view data,
            // so the tap hits this city's flag and not another's.
            int ruiner = mGame.Click("RuinFlag#" + RowElementOf("RuinFlag", city), "RUINER_INFO");
            Assert.Equal("World ruiner name: 张角/1", (string)mGame.ViewDataOf<Assets.Src.SG.M.MWorld.View.RuinerInfo.RuinerInfoViewData>(ruiner).Name);
            mGame.CloseBackHome(ruiner);
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");
        }

        // A tap on the map's ground (OverseasBGPanel) at an empty place, focused by HOME's LocationPosBtn in the screen's
        // middle (out of the view before, so that its places are loaded when it shows), offers to relocate there for sycee
        // (NORMAL_CONFIRM_BOX); confirmed, the city moves there and the map follows it. It moves back the same way.
        [Fact]
        public void TheCityRelocatesToAnEmptyPlaceTappedOnTheMap()
        {
            WorldService world = mGame.Get<WorldService>();
            int id = mGame.Opened["WORLD"];
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(id);
            ResourcesService resources = mGame.Get<ResourcesService>();
            // Sycee is read before both relocations, so that their whole cost can be checked at
            // the end.
            long sycee = resources.GetResourceNum(ResourcesType.SYCEE);
            Pos home = world.MyPosition;
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            // The city moves five columns and five rows out, then back home. Its old position is
            // empty after the first move, so the second round can tap it.
            foreach (Pos to in new[] { Pos.Create(home.Col + 5, home.Row + 5), home })
            {
                Commands.Run("type WorldLocXInput " + to.Col);
                Commands.Run("type WorldLocYInput " + to.Row);
                Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
                // An OrnamentalPlaceViewData at the focused position is what marks the place as
                // empty and open to relocation.
                BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(to) && vd.Overseas.PlaceDic[to] is OrnamentalPlaceViewData, "the empty place in view");
                // The earlier confirm box's entry is taken out of Opened, so that the wait below
                // is for the box this tap opens.
                mGame.Opened.Remove("NORMAL_CONFIRM_BOX");
                // The ground tap lands in the screen's middle, which LocationPosBtn has just
                // focused on the empty place.
                Assert.StartsWith("clicked", Commands.Run("click OverseasBGPanel"));
                mGame.WaitEntered("NORMAL_CONFIRM_BOX");
                Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
                mGame.WaitFloat("World relocate succ tip: " + to.Col + "/" + to.Row);
                Assert.Equal(to, world.MyPosition);
                BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(to) && vd.Overseas.PlaceDic[to] is CityPlaceViewData, "the city there");
            }
            // Two relocations at 100 sycee each cost 200 in all.
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SYCEE) == sycee - 200, "100 sycee a relocation");
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");
        }

        // k of Name#k: the row's element of that name holding its data.
        internal static int RowElementOf(string name, object row)
        {
            // All objects in the active scene are gathered in tree order, inactive ones included,
            // so the count matches the numbering Commands uses.
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            {
                AddAll(root.transform, all);
            }
            List<GameObject> named = all.FindAll(go => go.name == name);
            // k is 1-based among the objects of that name. When no catcher holds the row,
            // FindIndex gives -1 and the result is 0. Unlike PlaceButton, this does not skip
            // inactive objects.
            return named.FindIndex(go => go.GetComponent<UIEventCatcher>() != null && go.GetComponent<UIEventCatcher>().Data == row) + 1;
        }

        // What a player types to tap a place on the map: Place#k, the k-th object named Place in tree order (as the
        // Player's tree numbers them) being the catcher holding the place's data.
        internal static string PlaceButton(PlaceViewData place)
        {
            // The walk is the same as in RowElementOf, over every object of the active scene.
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            {
                AddAll(root.transform, all);
            }
            List<GameObject> named = all.FindAll(go => go.name == "Place");
            // Only an active Place whose catcher holds this view data is accepted, but k still
            // counts inactive Places before it, matching Commands' tree numbering.
            int k = named.FindIndex(go => go.activeInHierarchy && go.GetComponent<UIEventCatcher>() != null && go.GetComponent<UIEventCatcher>().Data == place);
            // This fails with the place's position when no shown Place holds it, rather than
            // tapping a wrong one.
            Assert.True(k >= 0, "no Place shows " + place.Position.Value);
            return "Place#" + (k + 1);
        }

        /// <summary>
        /// A depth-first walk that adds each object before its children, which gives the scene's
        /// tree order.
        /// </summary>
        private static void AddAll(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform c in t)
            {
                AddAll(c, all);
            }
        }

        // How a player switches the world on HOME: its MainCity catcher takes the world
        // overseas and HOME hides the city's panels; its WorldEntry catcher brings it back to the city.
        [Fact]
        public void HomesMainCityAndWorldEntrySwitchTheWorldOverseasAndBack()
        {
            WorldService world = mGame.Get<WorldService>();
            HomeViewData home = mGame.ViewDataOf<HomeViewData>(mGame.Opened["HOME"]);
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            // Overseas, HOME's ShowCity turns false, and the wait covers both the service and the
            // view.
            BootedGame.StepUntil(() => world.State == WorldState.OVERSEAS && !home.ShowCity.Value, "the world overseas");
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY && home.ShowCity.Value, "the world back in the city");
        }

        // A mine marked (MINE_INFO's MarkBtn, MARK_INFO's MarkBtn) is a row of FRIEND's marks: its GoToMarkBtn focuses the
        // map on it, its DeleteMarkBtn (confirmed) deletes it.
        [Fact]
        public void AMarkedMineIsListedInFriendsMarksGoneToAndDeleted()
        {
            WorldService world = mGame.Get<WorldService>();
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(mGame.Opened["WORLD"]);
            // This is the same mine position as in the first test: the nearest column and row at
            // or beyond the player's that are 1 modulo 5.
            Pos minePos = Pos.Create(world.MyPosition.Col + (6 - world.MyPosition.Col % 5) % 5, world.MyPosition.Row + (6 - world.MyPosition.Row % 5) % 5);
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            Assert.StartsWith("clicked", Commands.Run("click LocationSelfBtn"));
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(minePos), "the mine in view");
            mGame.Click(PlaceButton(vd.Overseas.PlaceDic[minePos]), "MINE_INFO");
            int mark = mGame.Click("MarkBtn", "MARK_INFO");
            // MarkInfoPanel's own MarkBtn confirms the mark in MARK_INFO, as distinct from
            // MINE_INFO's MarkBtn tapped just before.
            Assert.StartsWith("clicked", Commands.Run("click MarkInfoPanel/MarkBtn"));
            mGame.CloseBackHome(mark);
            // The world goes back to the city before FRIEND is opened from HOME.
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");

            int friend = mGame.Click("FriendEntry", "FRIEND");
            BootedGame.StepUntil(() => Commands.FindActive("MarkInfoList/ItemTemplate/GoToMarkBtn") != null, "the mark listed");
            // The row shows the mark as "(col,row)", for example "(16,21)".
            Assert.Equal("(" + minePos.Col + "," + minePos.Row + ")", Commands.FindActive("MarkInfoList/ItemTemplate/Pos").GetComponent<UnityEngine.UI.Text>().text);
            Assert.StartsWith("clicked", Commands.Run("click MarkInfoList/ItemTemplate/GoToMarkBtn"));
            mGame.CloseBackHome(friend);
            // GoToMarkBtn both takes the world overseas and focuses the map on the mark, so the
            // wait checks both.
            BootedGame.StepUntil(() => world.State == WorldState.OVERSEAS && vd.Overseas.FocusPos.Value == minePos, "the map on the mine");
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            // The world is back in the city before FRIEND is opened again to delete the mark.
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");

            friend = mGame.Click("FriendEntry", "FRIEND");
            BootedGame.StepUntil(() => Commands.FindActive("MarkInfoList/ItemTemplate/DeleteMarkBtn") != null, "the mark listed");
            mGame.Click("MarkInfoList/ItemTemplate/DeleteMarkBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            // Once the only mark is deleted, no row's GoToMarkBtn is left active.
            BootedGame.StepUntil(() => Commands.FindActive("MarkInfoList/ItemTemplate/GoToMarkBtn") == null, "the mark deleted");
            mGame.CloseBackHome(friend);
        }

        /// <summary>
        /// With nobody robbing or stationed in the player's city, both flags are false, yet the
        /// view facade still opens BE_ROBBED and CITY_STATION, and both close again.
        /// </summary>
        [Fact]
        public void BeRobbedAndCityStationOpenEmptyForAPlayerNobodyAttacks()
        {
            WorldService world = mGame.Get<WorldService>();
            Assert.False(world.HasBeRobbed());
            Assert.False(world.HasBeStation());
            SGViewFacade vf = mGame.Get<SGViewFacade>();
            int robbed = vf.OpenBeRobbed();
            mGame.WaitEntered("BE_ROBBED");
            int station = vf.OpenCityStation();
            mGame.WaitEntered("CITY_STATION");
            mGame.Views.CloseView(station);
            mGame.Views.CloseView(robbed);
            // The views close only as frames pass, so the engine is stepped before their state is
            // checked.
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(robbed));
            Assert.False(mGame.Views.CheckViewActive(station));
        }
    }
}
