using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MCommon.OtherForm;
using Assets.Src.SG.M.MEscort;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.M.MEscort.View.Escort;
using Assets.Src.SG.M.MEscort.View.GainRecord;
using Assets.Src.SG.M.MEscort.View.Rob;
using Assets.Src.SG.M.MEscort.View.SelectCar;
using Assets.Src.SG.M.MEscort.View.SelectHelp;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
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

        // A form's points are set once the start's game data is read on the ASSISTANT worker (after the world's places).
        private void WaitForms()
        {
            FormService forms = mGame.Get<FormService>();
            BootedGame.StepUntil(delegate
            {
                try
                {
                    return forms.GetForm(FormType.ESCORT) != null;
                }
                catch (NullReferenceException)
                {
                    return false;
                }
            }, "the forms read");
        }

        // Another player's form of soldiers at the front points (the start's soldiers, SOL$pavise).
        private static EmbattledDTO Soldiers(int number)
        {
            EmbattledDTO dto = new EmbattledDTO();
            dto.indexes = new List<FormIndexDTO>();
            foreach (FormIndex i in new[] { FormIndex.INDEX_0_0, FormIndex.INDEX_0_1 })
            {
                dto.indexes.Add(new FormIndexDTO { index = (int)i, fighter = 1080000001, number = number });
            }
            return dto;
        }

        // ESCORT_SELECT_CAR's free refresh draws a car; returns once the roll stopped on it.
        private int DrawCar(EscortService escort)
        {
            int select = mGame.Click("SelectCarBtn", "ESCORT_SELECT_CAR");
            Assert.StartsWith("clicked", Commands.Run("click RefreshBtn"));
            BootedGame.StepUntil(() => escort.EscortAgency.HasCar, "a car drawn");
            int index = escort.CarModelList.Select(m => m.ItemID).ToList().IndexOf(escort.EscortAgency.CarItemID);
            EscortSelectCarItemViewData drawn = mGame.ViewDataOf<EscortSelectCarViewData>(select).CarList.DataList[index];
            BootedGame.StepUntil(() => drawn.Selected.Value, "the roll stopped on the drawn car");
            return select;
        }

        // Waits until the view is shown again (a view over it closed), as its clicks are handled only then.
        private void WaitShown(int id)
        {
            FF.Worker.Job shown = mGame.Views.WaitViewState(id, Assets.Src.Core.Framework.ViewState.ENTRYED).RunAsJob();
            BootedGame.StepUntil(() => shown.Finished, "view " + id + " shown again");
        }

        // A car's silver award for an owner of that level, as ESCORT_SELECT_CAR shows it (its model's awards).
        private long CarSilver(EscortCarModel model, int level)
        {
            return mGame.Get<ItemService>().CreateAward(model.Awards[0], model, new Dictionary<string, object> { { "level", level } }).Num;
        }

        // The own car's QuickBtn asks to pay a sycee a minute left (SureBtn): the car arrives at once with its award.
        private void SpeedUp(int id, EscortService escort, EscortViewData vd)
        {
            WaitShown(id);
            ResourcesService resources = mGame.Get<ResourcesService>();
            long sycee = resources.GetResourceNum(ResourcesType.SYCEE);
            long silver = resources.GetResourceNum(ResourcesType.SILVER) + CarSilver(escort.SelfCar.Model, mGame.Get<PlayerService>().Player.Level);
            long minutes = escort.SelfCar.Model.TimeDuration / 60000;
            int confirm = mGame.Click("QuickBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            BootedGame.StepUntil(() => !escort.HasSelfCar && !vd.ShowSelfCarTime.Value, "the own car arrived");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SYCEE) == sycee - minutes, "the speed-up paid");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER) == silver, "the car's award gained");
            Assert.Null(mGame.Ask(Home(), EscortRemoteService.P_GetEscortAgency).GetBody<EscortAgencyDTO>().selfEscort);
        }

        private int OpenEscort()
        {
            bool loaded = false;
            FF.Event.Handler<EscortService> agency = s => { loaded = true; };
            mGame.Get<EscortEventGroup>().OnEscortChanged.AddHandler(agency);
            mGame.Opened.Remove("ESCORT");
            mGame.Get<SGViewFacade>().OpenEscort();
            int id = mGame.WaitEntered("ESCORT");
            // a player taps on once the agency the view asks for on entering is shown (its answer would undo a tap's change)
            BootedGame.StepUntil(() => loaded, "the escort agency shown");
            mGame.Get<EscortEventGroup>().OnEscortChanged.RemoveHandler(agency);
            return id;
        }

        // The game server as the home player asks it.
        private GameServer.Session Home()
        {
            return new GameServer.Session { Player = mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME) };
        }

        [Fact]
        public void EscortShowsNoOwnCarUntilACarDrawnOnTheCarChoiceSetsOutAndIsSpedUp()
        {
            WaitForms();
            mGame.Opened.Remove("ESCORT_SELECT_CAR");
            int id = OpenEscort();
            Engine.Step(10);
            EscortService escort = mGame.Get<EscortService>();
            Assert.False(escort.HasSelfCar);
            Assert.False(escort.EscortAgency.HasCar);
            EscortViewData vd = mGame.ViewDataOf<EscortViewData>(id);
            Assert.False(vd.ShowSelfCarTime.Value);
            Assert.Empty(vd.CarList.DataList);

            // the first refresh is free and draws one of the cars from the game server
            int select = DrawCar(escort);
            Assert.Equal(escort.CarModelList.Count, mGame.ViewDataOf<EscortSelectCarViewData>(select).CarList.DataList.Count);
            int car = escort.EscortAgency.CarItemID;

            // escorting it oneself opens TROOP on the escort form; MaxPowerBtn sets the strongest troop there (the
            // general and the start's 600 soldiers) and EscortBtn sends the car
            int troop = mGame.Click("EscortSelfBtn", "TROOP");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.Equal("Troop soldier num desc: 600/600", (string)mGame.ViewDataOf<TroopViewData>(troop).TroopSet.TroopForm.SoldierNumDesc);
            Assert.StartsWith("clicked", Commands.Run("click TroopPanel/EscortBtn"));
            mGame.WaitClosed(troop);
            mGame.WaitClosed(select);
            Assert.True(escort.HasSelfCar);
            Assert.Equal(car, escort.SelfCar.ItemID);
            Assert.False(escort.EscortAgency.HasCar);
            BootedGame.StepUntil(() => vd.ShowSelfCarTime.Value && vd.CarList.DataList.Any(c => c.IsMyselfCar.Value), "the own car on its way");

            SpeedUp(id, escort, vd);
            mGame.CloseBackHome(id);
        }

        // Offering help: SetHelpBtn's ESCORT_SET_HELP (every quality) opens TROOP on the helping form, whose troop the
        // game server keeps and lists to others. Picking a helper: a car drawn, EscortForHelpBtn lists the players
        // offering help, DetailBtn shows one's form (OTHER_FORM), SelectHelpBtn sends the car with that helper.
        [Fact]
        public void APlayerOffersHelpAndAnotherPicksItsHelperForACar()
        {
            WaitForms();
            GameServer.Session helper = mGame.Peer("escort-helper", "徐庶");
            int id = OpenEscort();
            EscortService escort = mGame.Get<EscortService>();
            EscortViewData vd = mGame.ViewDataOf<EscortViewData>(id);

            int setHelp = mGame.Click("SetHelpBtn", "ESCORT_SET_HELP");
            int troop = mGame.Click("EscortSetHelpPanel/ConfirmBtn", "TROOP");
            mGame.WaitClosed(setHelp);
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.Equal("Troop soldier num desc: 600/600", (string)mGame.ViewDataOf<TroopViewData>(troop).TroopSet.TroopForm.SoldierNumDesc);
            Assert.StartsWith("clicked", Commands.Run("click TroopPanel/EscortBtn"));
            mGame.WaitClosed(troop);
            mGame.WaitFloat("Escort set help success desc");
            Assert.True(escort.EscortAgency.IsSetHelp);
            EscortHelperDTO offered = mGame.Ask(helper, EscortRemoteService.P_GetSupporters, 0, 10).GetBody<EscortHelperListDTO>().escortHelpers.Single();
            Assert.Equal(GameAtHome.ROLE_NAME, offered.playerName);
            Assert.Equal(4, offered.troops.form.indexes.Count); // the general and three points of soldiers

            // the other player offers help for every quality with 200 soldiers
            IntListDTO qualities = new IntListDTO { values = new List<int> { 1, 2, 3, 4, 5 } };
            Assert.Equal(0, mGame.Ask(helper, EscortRemoteService.P_EscortSupport, qualities, Soldiers(100)).ResultCode);
            int select = DrawCar(escort);
            int selectHelp = mGame.Click("EscortForHelpBtn", "ESCORT_SELECT_HELP");
            EscortSelectHelpViewData hvd = mGame.ViewDataOf<EscortSelectHelpViewData>(selectHelp);
            BootedGame.StepUntil(() => hvd.HelperList.DataList.Count == 1 && hvd.HelperList.DataList[0].Selected.Value, "the helper listed");
            Assert.Equal("徐庶", (string)hvd.HelperList.DataList[0].Name);
            int form = mGame.Click("EscortHelperPanel/DetailBtn", "OTHER_FORM");
            TroopDetailsViewData details = mGame.ViewDataOf<OtherPlayerFormViewData>(form).TroopDetailVD;
            Assert.Equal("Troop details soldier num: 200/200", (string)details.SoldierNumText);
            Assert.Equal("Troop power desc: " + hvd.HelperList.DataList[0].Power.Value.Format_resource(), (string)details.PowerText);
            mGame.Close(form);
            WaitShown(selectHelp);
            Assert.StartsWith("clicked", Commands.Run("click SelectHelpBtn"));
            mGame.WaitClosed(select);
            mGame.WaitClosed(selectHelp);
            BootedGame.StepUntil(() => escort.HasSelfCar, "the car on its way");
            EscortAgencyDTO agency = mGame.Ask(Home(), EscortRemoteService.P_GetEscortAgency).GetBody<EscortAgencyDTO>();
            Assert.True(agency.selfEscort.hasEscortHelper);
            Assert.Equal("徐庶", agency.selfEscort.escortPlayerName);

            SpeedUp(id, escort, vd);
            mGame.CloseBackHome(id);
        }

        // Another player's car on ESCORT: its row's EscortCarPanel opens ESCORT_ROB on it (its troops, robs left), RobBtn
        // TROOP on the rob form; the fight's report plays on BATTLE, won by more soldiers, and a rob time is taken; the
        // robber gains a tenth of the car's silver (BATTLE_RESULT's award), its owner the rest at its arrival.
        [Fact]
        public void AnotherPlayersCarIsRobbedFromItsRow()
        {
            WaitForms();
            GameServer.Session owner = mGame.Peer("escort-owner", "庞德");
            mGame.Ask(owner, PlayerRemoteService.P_LoadGame); // its day's escort times
            Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_RefreshCar, (int)CarRefreshType.FREE).ResultCode);
            Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_Escort, Soldiers(100), -1L).ResultCode);
            mGame.Opened.Remove("BATTLE");
            mGame.Opened.Remove("BATTLE_RESULT");
            int id = OpenEscort();
            EscortViewData vd = mGame.ViewDataOf<EscortViewData>(id);
            BootedGame.StepUntil(() => vd.CarList.DataList.Count == 1, "the other player's car");
            Assert.Equal("Escort other car name: 庞德", (string)vd.CarList.DataList[0].Name);

            int rob = mGame.Click("ItemTemplate/EscortCarPanel", "ESCORT_ROB");
            EscortRobViewData rvd = mGame.ViewDataOf<EscortRobViewData>(rob);
            long escortID = rvd.EscortID.Value;
            Assert.Equal("庞德", (string)rvd.EscorterName);
            Assert.Equal(rvd.Model.Value.MaxRobNum, rvd.LeftRobTime.Value);
            ResourcesService resources = mGame.Get<ResourcesService>();
            long robTimes = resources.GetResourceNum(ResourcesType.ESC_ROB_TIMES);
            long award = CarSilver(rvd.Model.Value, owner.Player.Level);
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            int troop = mGame.Click("RobBtn", "TROOP");
            mGame.WaitClosed(rob);
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            Assert.StartsWith("clicked", Commands.Run("click TroopPanel/EscortBtn"));
            mGame.WaitEntered("BATTLE");
            int result = mGame.WaitEntered("BATTLE_RESULT");
            Assets.Src.SG.M.MBattle.View.BattleResultViewData bvd = mGame.ViewDataOf<Assets.Src.SG.M.MBattle.View.BattleResultViewData>(result);
            Assert.True(bvd.IsAtkWin.Value);
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.ESC_ROB_TIMES) == robTimes - 1, "a rob time taken");
            Assert.Equal(award / 10, bvd.AwardList.DataList.Single().Num.Value);
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER) == silver + award / 10, "the robber's share gained");
            mGame.Close(result);
            mGame.WaitFloat("Escort rob success");
            Assert.Equal(1, mGame.Ask(Home(), EscortRemoteService.P_GetEscort, escortID).GetBody<EscortDTO>().robTimes);

            long ownerSilver = owner.Player.Resources[(int)ResourcesType.SILVER];
            Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_SpeedUp).ResultCode);
            Assert.Equal(ownerSilver + award - award / 10, owner.Player.Resources[(int)ResourcesType.SILVER]);
            mGame.Close(troop);
            mGame.CloseBackHome(id);
        }

        // ESCORT draws each car's height and the own car's place with CommonExtensions.Random, several in one frame:
        // draws within one millisecond are not all the same.
        [Fact]
        public void DrawsWithinOneMillisecondDiffer()
        {
            List<int> draws = new List<int>();
            for (int i = 0; i < 20; i++)
            {
                draws.Add(CommonExtensions.Random(0, 1000000));
            }
            Assert.True(draws.Distinct().Count() > 10, string.Join(",", draws));
        }

        // A car's refresh is free while none is drawn, then costs ESA$agency's 10 gold (ESCORT_SELECT_CAR's cost text);
        // the top quality car's refresh is refused below VIP 3.
        [Fact]
        public void ADrawnCarsRefreshCostsGold()
        {
            GameServer.Session owner = mGame.Peer("escort-refresher", "徐晃");
            Dictionary<int, long> kept = owner.Player.Resources;
            long gold = kept[(int)ResourcesType.GOLD];
            Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_RefreshCar, (int)CarRefreshType.FREE).ResultCode);
            Assert.Equal(gold, kept[(int)ResourcesType.GOLD]);
            Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_RefreshCar, (int)CarRefreshType.NORMAL).ResultCode);
            Assert.Equal(gold - 10, kept[(int)ResourcesType.GOLD]);
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(owner, EscortRemoteService.P_RefreshCar, (int)CarRefreshType.SYCEE).ResultCode);
        }

        // A car's setting out takes one of the day's three escort times (ESA$agency's escortCostResType): the fourth
        // car of the day is refused.
        [Fact]
        public void ThreeCarsSetOutADay()
        {
            GameServer.Session owner = mGame.Peer("escort-thrice", "张辽");
            mGame.Ask(owner, PlayerRemoteService.P_LoadGame);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_RefreshCar, (int)CarRefreshType.FREE).ResultCode);
                Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_Escort, Soldiers(100), -1L).ResultCode);
                Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_SpeedUp).ResultCode);
            }
            Assert.Equal(0, mGame.Ask(owner, EscortRemoteService.P_RefreshCar, (int)CarRefreshType.FREE).ResultCode);
            Assert.Equal(GameServer.Answers.NOT_ENOUGH, mGame.Ask(owner, EscortRemoteService.P_Escort, Soldiers(100), -1L).ResultCode);
        }

        // A gain's row on ESCORT opens ESCORT_GAIN_RECORD; BuyGainBtn buys it for sycee (SureBtn): it is on for every
        // player and its record lists the buyer.
        [Fact]
        public void AGainsRecordListsWhoBoughtIt()
        {
            int id = OpenEscort();
            EscortService escort = mGame.Get<EscortService>();
            int record = mGame.Click("ListPanel/EscortGainPanel", "ESCORT_GAIN_RECORD");
            EscortGainRecordViewData rvd = mGame.ViewDataOf<EscortGainRecordViewData>(record);
            int gain = rvd.ItemID.Value;
            Assert.Empty(rvd.PlayerList.DataList);
            Assert.True(rvd.CanBuy.Value);
            int confirm = mGame.Click("BuyGainBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            mGame.WaitClosed(record);
            mGame.WaitFloat("开启成功");
            BootedGame.StepUntil(() => escort.EscortAgency.GetGain(gain).Trigger.TotalRemain > 0, "the gain on");

            record = mGame.Click("ListPanel/EscortGainPanel", "ESCORT_GAIN_RECORD");
            rvd = mGame.ViewDataOf<EscortGainRecordViewData>(record);
            Assert.Equal(gain, rvd.ItemID.Value);
            Assert.Equal(GameAtHome.ROLE_NAME, (string)rvd.PlayerList.DataList.Single().Name);
            Assert.False(rvd.CanBuy.Value);
            mGame.CloseBackHome(record, id);
        }
    }
}
