using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class BattleTests
    {
        // The opened level of the game server stand-in's starting campaign (CLV$normal_2_1) and the general 关羽.
        private const int LEVEL_ITEM_ID = 1102000004;
        private const int GENERAL_ITEM_ID = 1089000001;

        private readonly GameAtHome mGame;

        public BattleTests(GameAtHome game)
        {
            mGame = game;
        }

        // TROOP's challenge of a campaign level: the fight's report opens BATTLE, which plays it (the general's charge
        // takes every soldier of the level's NPC troop) up to BATTLE_RESULT; closing the result ends the battle.
        [Fact]
        public void ACampaignFightPlaysItsReportOnBattleUpToTheResult()
        {
            mGame.Opened.Remove("BATTLE");
            mGame.Opened.Remove("BATTLE_RESULT");
            FormInfo form = new FormInfo(0, new List<FormFighterInfo> { new FormFighterInfo(GENERAL_ITEM_ID, 100, FormIndex.INDEX_GEN) }, 100, 100);
            mGame.Get<CampaignService>().Challenge(LEVEL_ITEM_ID, form);
            mGame.WaitEntered("BATTLE");
            BattleService battles = mGame.Get<BattleService>();
            Battlefield field = battles.CurrBattlefield;
            Assert.Equal("董卓军1", field.GetTroop(Camp.DEFEND).Name);
            Assert.Equal(GameAtHome.ROLE_NAME, field.GetTroop(Camp.ATTACK).Name);
            List<Battler> defenders = field.Battlers.Where(b => b.Camp == Camp.DEFEND).ToList();
            Assert.Equal(new[] { 200, 200, 200 }, defenders.Select(b => b.Num));

            int result = mGame.WaitEntered("BATTLE_RESULT");
            Assert.All(defenders, b => Assert.Equal(0, b.Num));
            BattleResultViewData vd = mGame.ViewDataOf<BattleResultViewData>(result);
            Assert.True(vd.IsAtkWin.Value);
            Assert.Equal(3, vd.BattleMark.Value);
            Assert.Equal("100%", vd.DefLossNumberPercent.Value);

            mGame.CloseBackHome(result);
            Assert.False(battles.InBattle);
        }
    }
}
