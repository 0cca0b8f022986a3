using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MEscort;
using Assets.Src.SG.M.MEscort.View.Escort;
using Assets.Src.SG.M.MEscort.View.SelectCar;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.Server.Enum;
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

            // escorting it oneself opens TROOP, whose set panel's EscortBtn is not found active in the placeholder yet:
            // the car sets out as that button sends it (TroopPresenter.Escort), with 100 shield soldiers on the front point
            FormInfo form = new FormInfo(mGame.Get<FormService>().GetForm(FormType.ESCORT).ItemID,
                new List<FormFighterInfo> { new FormFighterInfo(1080000001, 100, FormIndex.INDEX_0_0) }, 100, 100);
            escort.EscortCar(mGame.Get<PlayerService>().Player.PlayerID, FormUtils.FormInfoToDTO(form));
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
