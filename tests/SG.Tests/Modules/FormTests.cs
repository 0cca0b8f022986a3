using UnityEngine;
using UnityEngine.UI;
using Player;
using System.Collections.Generic;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class FormTests
    {
        private readonly GameAtHome mGame;

        public FormTests(GameAtHome game)
        {
            mGame = game;
        }

        // TROOP's MainCityFormBtn (BasicEmbattlePresenter.SetForm) embattles the form; the set panel's buttons are not
        // found active in the placeholder yet, so the test sets the form as SetForm does.
        [Fact]
        public void SettingAFormPromptsAndTheServersFormHoldsItsFighters()
        {
            FormService forms = mGame.Get<FormService>();
            Form city = forms.GetForm(FormType.MAIN_CITY);
            Assert.False(city.HasFighter(FormIndex.INDEX_0_1));
            forms.Embattle(new FormInfo(city.ItemID,
                new List<FormFighterInfo> { new FormFighterInfo(1080000002, 50, FormIndex.INDEX_0_1) }, 50, 50));

            mGame.Close(mGame.WaitFloat("Troop form set succ"));
            // the game server pushes the form back; its fighter is the player's lancer soldier (FighterService)
            BootedGame.StepUntil(() => forms.GetForm(FormType.MAIN_CITY).HasFighter(FormIndex.INDEX_0_1), "the form pushed");
            FormFighter lancer = forms.GetForm(FormType.MAIN_CITY).GetFighter(FormIndex.INDEX_0_1);
            Assert.Equal("枪兵", lancer.Name);
            Assert.Equal(50, lancer.Number);
        }
    
        // TROOP (TroopsEntry) shows the city form; MaxPowerBtn fills its open points with the player's soldiers up to what
        // the leadership supplies the form (the game server's suppliers), and the fighters' powers make its power.
        [Fact]
        public void TheCityFormTakesSoldiersAndShowsTheirPower()
        {
            int id = mGame.Click("TroopsEntry", "TROOP");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Engine.Step(5);
            string soldiers = Commands.FindActive("SoldierNumText").GetComponent<Text>().text;
            Assert.DoesNotContain(": 0/", soldiers);
            Assert.DoesNotContain("/0", soldiers);
            Assert.NotEqual("Troop power desc: 0", Commands.FindActive("PowerText").GetComponent<Text>().text);
            mGame.CloseBackHome(id);
        }
    }
}
