using Assets.Src.SG.M.MEscort;
using Assets.Src.SG.M.MEscort.View.Escort;
using Assets.Src.SG.System;
using Player;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class EscortTests
    {
        private readonly GameAtHome mGame;

        public EscortTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void EscortShowsNoOwnCarAndItsSelectCarButtonOpensTheCarChoice()
        {
            mGame.Opened.Remove("ESCORT_SELECT_CAR");
            int id = mGame.Get<SGViewFacade>().OpenEscort();
            mGame.WaitEntered("ESCORT");
            Engine.Step(10);
            EscortService escort = mGame.Get<EscortService>();
            Assert.False(escort.HasSelfCar);
            Assert.False(escort.EscortAgency.HasCar);
            EscortViewData vd = mGame.ViewDataOf<EscortViewData>(id);
            Assert.False(vd.ShowSelfCarTime.Value);
            Assert.Empty(vd.CarList.DataList);

            Assert.StartsWith("clicked", Commands.Run("click SelectCarBtn"));
            int select = mGame.WaitEntered("ESCORT_SELECT_CAR");

            mGame.Views.CloseView(select);
            Engine.Step(10);
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(select));
            Assert.False(mGame.Views.CheckViewActive(id));
        }
    }
}
