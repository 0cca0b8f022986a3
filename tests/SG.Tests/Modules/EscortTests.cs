using System.Linq;
using Assets.Src.SG.M.MEscort;
using Assets.Src.SG.M.MEscort.View.Escort;
using Assets.Src.SG.M.MEscort.View.SelectCar;
using Assets.Src.SG.System;
using Player;
using SG.Tests.Common;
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
        public void EscortShowsNoOwnCarUntilACarDrawnOnTheCarChoiceSetsOut()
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
            Assert.Equal(escort.CarModelList.Count, mGame.ViewDataOf<EscortSelectCarViewData>(select).CarList.DataList.Count);

            // the first refresh is free and draws one of the cars from the game server
            Assert.StartsWith("clicked", Commands.Run("click RefreshBtn"));
            BootedGame.StepUntil(() => escort.EscortAgency.HasCar, "a car drawn");
            int car = escort.EscortAgency.CarItemID;
            Assert.Contains(car, escort.CarModelList.Select(m => m.ItemID));

            // once the roll selects it, escorting it oneself opens TROOP on the escort form; MaxPowerBtn sets the strongest
            // troop there and EscortBtn sends the car
            EscortSelectCarItemViewData drawn = mGame.ViewDataOf<EscortSelectCarViewData>(select).CarList.DataList[escort.CarModelList.Select(m => m.ItemID).ToList().IndexOf(car)];
            BootedGame.StepUntil(() => drawn.Selected.Value, "the roll stopped on the drawn car");
            int troop = mGame.Click("EscortSelfBtn", "TROOP");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click TroopPanel/EscortBtn"));
            mGame.WaitClosed(troop);
            mGame.WaitClosed(select);
            Assert.True(escort.HasSelfCar);
            Assert.Equal(car, escort.SelfCar.ItemID);
            Assert.False(escort.EscortAgency.HasCar);
            BootedGame.StepUntil(() => vd.ShowSelfCarTime.Value && vd.CarList.DataList.Any(c => c.IsMyselfCar.Value), "the own car on its way");

            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
        }
    }
}
