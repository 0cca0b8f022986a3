/*
 * Checks how NpcService names an NPC, and how a raid on an NPC city's guard appears in mail. The
 * raid test joins a legion, jumps the world view to Chengdu's coordinates, and goes through
 * CAPITAL, CAPITAL_ATTACK_LIST and TROOP. It then reads the report from the MAIL reports tab, and
 * finally returns the world to the main city for the tests that follow.
 */
using System;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MCommon.Report.Domain.Battle;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MNpc;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.View.Capital;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Common;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class NpcTests
    {
        private readonly GameAtHome mGame;

        public NpcTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void AnNpcIsNamedByItsNameElseByItsItemModel()
        {
            NpcService npc = mGame.Get<NpcService>();
            // A non-empty name is used as given, and the item ID is not consulted.
            Assert.Equal("黄巾", npc.GetName("黄巾", null, 1104000061));
            // A null or empty name falls back to the name of the item model for that ID.
            Assert.Equal(mGame.Get<ItemService>().GetItemModel<Assets.Src.Core.Framework.Domain.ItemModel>(1104000061).Name, npc.GetName(null, "", 1104000061));
            // With no name and no ID, the result is the empty string.
            Assert.Equal(string.Empty, npc.GetName(null, null));
        }

        // Chengdu, an NPC city (its lord 刘璋's): a player of a legion raids a guard from CAPITAL_ATTACK_LIST; beaten,
        // the guard's NPC troop is named in the raid's report mail (ROB_BATTLE_REPORT) by NpcService from its model
        // (黄巾军1), and the report shows the shares of Chengdu the legion took.
        [Fact]
        public void ARaidOnAnNpcCitysGuardIsReportedWithTheNpcTroopNamedAndTheSharesTaken()
        {
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            WorldService world = mGame.Get<WorldService>();
            // The WORLD view's data supplies the place dictionary that shows when Chengdu has
            // loaded.
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(mGame.Opened["WORLD"]);
            Pos chengdu = Pos.Create(100, 350);
            Assert.StartsWith("clicked", Commands.Run("click MainCity"));
            Commands.Run("type WorldLocXInput 100");
            Commands.Run("type WorldLocYInput 350");
            // Typing the coordinates and tapping the locate button moves the view to Chengdu so
            // that its place gets loaded.
            Assert.StartsWith("clicked", Commands.Run("click LocationPosBtn"));
            BootedGame.StepUntil(() => vd.Overseas.PlaceDic.ContainsKey(chengdu), "Chengdu in view");
            int capital = mGame.Click(WorldTests.PlaceButton(vd.Overseas.PlaceDic[chengdu]), "CAPITAL");
            // An empty holder name means the capital's data has not arrived yet.
            BootedGame.StepUntil(() => (string)mGame.ViewDataOf<CapitalViewData>(capital).HolderName != "", "Chengdu's capital");
            int list = mGame.Click("AttackBtn", "CAPITAL_ATTACK_LIST");
            // The attack button is used only after at least one guard is listed.
            BootedGame.StepUntil(() => mGame.ViewDataOf<CapitalAttackListVD>(list).AttackList.Count > 0, "the NPC guards listed");
            int troop = mGame.Click("AttackBtn", "TROOP");
            CapitalWarTests.Raid(mGame);
            mGame.CloseBackHome(troop, capital);

            int mail = mGame.Click("MailEntry", "MAIL");
            MailViewData mvd = mGame.ViewDataOf<MailViewData>(mail);
            Assert.StartsWith("clicked", Commands.Run("click Tabbar(Clone)/TabList/ItemTemplate#4")); // the reports' tab
            // The lookup is a function, so each poll re-reads the mail list as it arrives; it
            // yields null until a report with this title is present.
            Func<MailInfoViewData> row = () => mvd.MailListVD.DataList.Stream().Filter(m => (string)m.Title == "攻占战报").GetFirst().Value;
            BootedGame.StepUntil(() => row() != null, "the raid's report listed");
            // RowElementOf supplies the row's suffix, so the click lands on that report's
            // MailItem.
            int report = mGame.Click("MailItem#" + WorldTests.RowElementOf("MailItem", row()), "ROB_BATTLE_REPORT");
            ReportViewData rvd = mGame.ViewDataOf<ReportViewData>(report);
            RobBattleReport r = (RobBattleReport)rvd.Report.Value;
            Assert.Equal("黄巾军1", r.DefendTroop.Player.Name);
            // The occupation panel is shown, naming the city whose shares the legion took.
            Assert.True(rvd.CityOccupyVD.Show.Value);
            Assert.Equal("成都", (string)rvd.CityOccupyVD.Name);
            mGame.CloseBackHome(report, mail);
            Assert.StartsWith("clicked", Commands.Run("click WorldEntry"));
            // The world is returned to the main city so that later tests start from that state.
            BootedGame.StepUntil(() => world.State == WorldState.MAIN_CITY, "the world back in the city");
        }
    }
}
