using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.System;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class WorldTests
    {
        private readonly GameAtHome mGame;

        public WorldTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheWorldGoesOverseasAtThePlayersPositionAndBackToTheCity()
        {
            WorldService world = mGame.Get<WorldService>();
            int id = mGame.Get<SGViewFacade>().OpenWorld();
            mGame.WaitEntered("WORLD");
            WorldViewData vd = mGame.ViewDataOf<WorldViewData>(id);

            Assert.True(world.ChangeaWorldState(WorldState.OVERSEAS));
            Assert.False(world.ChangeaWorldState(WorldState.OVERSEAS));
            Engine.Step(30);
            Assert.Equal(WorldState.OVERSEAS, vd.State.Value);
            Assert.Equal(world.MyPosition, vd.Overseas.SelfPos.Value);

            Assert.True(world.ChangeaWorldState(WorldState.MAIN_CITY));
            Engine.Step(5);
            Assert.Equal(WorldState.MAIN_CITY, vd.State.Value);

            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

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
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(robbed));
            Assert.False(mGame.Views.CheckViewActive(station));
        }
    }
}
