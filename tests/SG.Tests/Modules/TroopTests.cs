using Player;
using System.Collections.Generic;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using FF.Common.Stream;
using FF.Worker;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class TroopTests
    {
        private readonly GameAtHome mGame;

        public TroopTests(GameAtHome game)
        {
            mGame = game;
        }

        // A tap on a form point (its FormPointVisual, the one catcher the point carries) opens the soldier select.
        [Fact]
        public void AFormPointTapOpensTheSoldierSelect()
        {
            int id = mGame.Click("TroopsEntry", "TROOP");
            int select = mGame.Click("FormPanel(Clone)/Point(Clone)#2/FormPointVisual", "TROOP_SOLIDER_SELECT");
            mGame.CloseBackHome(select, id);
        }

        // TROOP opens on the city's defence form. A march goes as TroopPresenter.Challenge (TroopPanel/BattleBtn) sends
        // a JOBS form to a mine: WorldService.Mine (TROOP opened on a mine: WorldTests).
        [Fact]
        public void TroopsEntryShowsTheCityDefenceAndAMarchToAMineBecomesTheQuestThatHomeShows()
        {
            int id = mGame.Click("TroopsEntry", "TROOP");
            Assert.True((bool)mGame.ViewDataOf<TroopViewData>(id).TroopSet.IsMainCityForm);
            mGame.CloseBackHome(id);

            // the first mine beyond the city (a mine wherever col and row are 1 modulo 5), as the overseas map gets it
            WorldService world = mGame.Get<WorldService>();
            Pos pos = Pos.Create(world.MyPosition.Col + (6 - world.MyPosition.Col % 5) % 5, world.MyPosition.Row + (6 - world.MyPosition.Row % 5) % 5);
            List<Place> places = new List<Place>();
            Job got = (Job)world.GetPlacesAsync(Stream<Pos>.Of(pos), places);
            BootedGame.StepUntil(() => got.Finished, "the mine's place");
            MinePlace mine = Assert.IsType<MinePlace>(places[0]);

            // 100 shield soldiers on the front point of the jobs form
            FormInfo form = new FormInfo(mGame.Get<FormService>().GetForm(FormType.JOBS).ItemID,
                new List<FormFighterInfo> { new FormFighterInfo(1080000001, 100, FormIndex.INDEX_0_0) }, 100, 100);
            PositionDTO location = new PositionDTO();
            location.col = mine.Position.Col;
            location.row = mine.Position.Row;
            world.Mine(location, form);

            // the game server pushes the quest: the troop goes to the mine, and HOME's quest button shows it
            BootedGame.StepUntil(() => world.GetInitiativeQTs().Count() == 1, "the march's quest pushed");
            QuestTask quest = world.GetCurrQuestTask();
            Assert.Equal(QuestType.MINE, quest.TaskType);
            Assert.True(quest.IsGoto);
            Assert.Equal(pos, quest.Place.Position);
            Assert.Equal(100, quest.TroopThumb.Number);
            HomeViewData home = mGame.ViewDataOf<HomeViewData>(mGame.Opened["HOME"]);
            BootedGame.StepUntil(() => home.ShowQTBtn.Value && home.ShowAttackBtn.Value, "HOME showing the march");
            // called back and sped up, it is home again (its soldiers with it)
            world.ComeBack(quest.ID);
            BootedGame.StepUntil(() => world.GetCurrQuestTask().IsComeBack, "coming back");
            world.MarchSpeedUp(quest.ID);
            BootedGame.StepUntil(() => world.GetInitiativeQTs().Count() == 0, "home again");
        }
    
        // TROOP's general point opens the fighter pop (TROOP_SOLIDER_SELECT); a general's skill row (SkillItem) opens the
        // skill's description (COMMON_DESC).
        [Fact]
        public void AGeneralsSkillInTheFighterPopOpensItsDescription()
        {
            int id = mGame.Click("TroopsEntry", "TROOP");
            int pop = mGame.Click("GeneralPoint/FormPointVisual", "TROOP_SOLIDER_SELECT");
            int desc = mGame.Click("SkillContainer/SkillItem", "COMMON_DESC");
            mGame.Close(desc);
            mGame.Close(pop);
            mGame.CloseBackHome(id);
        }
    }
}
