using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.Server.Enum;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class EquipTests
    {
        private readonly GameAtHome mGame;

        public EquipTests(GameAtHome game)
        {
            mGame = game;
        }

        // EQUIP (opened as TROOP's EquipBtn opens it) shows the pavise's arm store; its empty weapon slot (what the slot's
        // EquipItem click calls) offers the weapon in the storage on EQUIP_CHECKD_INFO, whose PutBtn puts it on.
        [Fact]
        public void AnEmptySlotsPutBtnPutsTheStoredEquipOn()
        {
            EquipService equips = mGame.Get<EquipService>();
            ArmStore pavise = equips.GetArmStore(0);
            Assert.False(pavise.HasEquip(EquipType.WEAPON));

            mGame.Opened.Remove("EQUIP");
            mGame.Get<SGViewFacade>().OpenEquip(0);
            int id = mGame.WaitEntered("EQUIP");
            EquipViewData data = mGame.ViewDataOf<EquipViewData>(id);
            Assert.False(data.EquipItemList[0].Icon.ShowIcon.Value);

            mGame.Opened.Remove("EQUIP_CHECKD_INFO");
            mGame.ViewDataOf<EquipPresenter>(id).CheckEquip(data.EquipItemList[0]);
            int info = mGame.WaitEntered("EQUIP_CHECKD_INFO");
            Commands.Run("click PutBtn");

            BootedGame.StepUntil(() => pavise.HasEquip(EquipType.WEAPON), "the weapon put on");
            Assert.Equal("EQU$pavise_weapon_1", pavise.GetEquip(EquipType.WEAPON).Model.Alias);
            Assert.True(data.EquipItemList[0].Icon.ShowIcon.Value);
            mGame.CloseBackHome(info, id);
        }
    }
}
