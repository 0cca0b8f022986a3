using System;
using Assets.Src.SG.M.MCapitalWar;
using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.View.Capital;
using Assets.Src.SG.Server.Enum;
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
                Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
                Assert.StartsWith("clicked", Commands.Run("click BattleBtn"));
                Func<QuestTask> raid = () => world.GetInitiativeQTs().Filter(q => q.TaskType == QuestType.CAPITAL_RAID).GetFirst().Value;
                BootedGame.StepUntil(() => raid() != null, "the raid's march");
                world.MarchSpeedUp(raid().ID);
                BootedGame.StepUntil(() => raid().TaskState == QuestState.COME_BACK, "the guard beaten");
                world.MarchSpeedUp(raid().ID);
                BootedGame.StepUntil(() => raid() == null, "home again");
                mGame.CloseBackHome(troop, capital);
            }
            int held = mGame.Click(WorldTests.PlaceButton(vd.Overseas.PlaceDic[jianye]), "CAPITAL");
            BootedGame.StepUntil(() => ((string)mGame.ViewDataOf<CapitalViewData>(held).HolderName).Contains(GameAtHome.ROLE_NAME), "Jianye held by the player");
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
            mGame.CloseBackHome(war, held);
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");
        }
    }
}
