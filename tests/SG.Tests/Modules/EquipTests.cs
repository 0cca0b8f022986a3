using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MShop;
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

        // EQUIP (opened as TROOP's EquipBtn opens it) shows the pavise's arm store; its empty weapon slot (EquipItem#1)
        // offers the weapon in the storage on EQUIP_CHECKD_INFO, whose PutBtn puts it on. Worn, its StrengthBtn opens
        // EQUIP_IMPROVE, where StrenBtn raises it (and its ability and power) for silver and, the star stone it lacks
        // bought through BuyBtn (the shopping cart, confirmed), UpgradeStarBtn for the stone; TakeBtn takes it off again, and
        // EQUIP_STORAGE's DecomposeBtn with the green quality chosen decomposes the stored equips for iron. (One test:
        // each step needs the one before.)
        [Fact]
        public void AStoredWeaponIsPutOnImprovedTakenOffAndDecomposed()
        {
            EquipService equips = mGame.Get<EquipService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            ArmStore pavise = equips.GetArmStore(0);
            Assert.False(pavise.HasEquip(EquipType.WEAPON));

            mGame.Opened.Remove("EQUIP");
            mGame.Get<SGViewFacade>().OpenEquip(0);
            int id = mGame.WaitEntered("EQUIP");
            EquipViewData data = mGame.ViewDataOf<EquipViewData>(id);
            Assert.False(data.EquipItemList[0].Icon.ShowIcon.Value);
            int info = mGame.Click("EquipItem#1", "EQUIP_CHECKD_INFO");
            Commands.Run("click PutBtn");
            BootedGame.StepUntil(() => pavise.HasEquip(EquipType.WEAPON), "the weapon put on");
            long weapon = pavise.GetEquip(EquipType.WEAPON).ID;
            Assert.Equal("EQU$pavise_weapon_1", pavise.GetEquip(EquipType.WEAPON).Model.Alias);
            Assert.True(data.EquipItemList[0].Icon.ShowIcon.Value);
            mGame.Close(info);

            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            info = mGame.Click("EquipItem#1", "EQUIP_CHECKD_INFO");
            int improve = mGame.Click("StrengthBtn", "EQUIP_IMPROVE");
            Commands.Run("click StrenBtn"); // level 0 succeeds at the model's 100%
            BootedGame.StepUntil(() => equips.GetEquip(weapon).StrenLevel == 1, "the weapon strengthened");
            // its ability 1% a star and a strengthening level (the capInfo's fx), its power 10 a percent
            EquipStrengthenViewData stren = mGame.ViewDataOf<EquipImproveViewData>(improve).StrenEquip;
            BootedGame.StepUntil(() => (string)stren.Power == "Equip power20", "the strengthened weapon's power");
            Assert.Equal("Capacity name attack inc pct：2%   1%", stren.AbilityDescList[0]);
            Assert.Null(Commands.FindActive("UpgradeStar/UpgradeStarBtn")); // no star stone yet
            int buy = mGame.Click("UpgradeStar/BuyBtn", "NORMAL_CONFIRM_BOX");
            Commands.Run("click SureBtn");
            BootedGame.StepUntil(() => Commands.FindActive("UpgradeStar/UpgradeStarBtn") != null, "the star stone bought");
            Commands.Run("click UpgradeStar/UpgradeStarBtn");
            BootedGame.StepUntil(() => equips.GetEquip(weapon).StarLevel == 2, "the weapon starred");
            // the cost comes in a push after the answer that stars the weapon
            BootedGame.StepUntil(() => mGame.Get<PackagesService>().GetGoodsNum("GOO$star_stone") == 0, "the star paid");
            Assert.Equal(silver - 100, resources.GetResourceNum(ResourcesType.SILVER));
            mGame.Close(buy);
            Commands.Run("click TitleButton"); // EQUIP_IMPROVE's curtain, topmost
            BootedGame.StepUntil(() => Commands.FindActive("EquipImprovePanel") == null, "EQUIP_IMPROVE closed");
            mGame.Close(info);

            info = mGame.Click("EquipItem#1", "EQUIP_CHECKD_INFO");
            Commands.Run("click TakeBtn");
            BootedGame.StepUntil(() => !pavise.HasEquip(EquipType.WEAPON) && equips.StorageEquipList.Contains(equips.GetEquip(weapon)), "the weapon taken off");
            mGame.Close(info);

            long iron = resources.GetResourceNum(ResourcesType.IRON);
            int storage = mGame.Click("StoreBtn", "EQUIP_STORAGE");
            int decompose = mGame.Click("DecomposeBtn", "EQUIP_DECOMPOSE");
            Commands.Run("click GreenToggle");
            int decomposeInfo = mGame.Click("SureBtn", "EQUIP_DECOMPOSE_INFO");
            Commands.Run("click EquipDecomposeInfoPanel/DecomposeBtn");
            BootedGame.StepUntil(() => equips.StorageEquipList.Count == 0, "the stored equips decomposed");
            Assert.True(resources.GetResourceNum(ResourcesType.IRON) >= iron + 300 + 100); // the weapon's 1 + 2, the armor's 0 + 1
            mGame.CloseBackHome(decomposeInfo, decompose, storage, id);
        }
        // Ten chips of the weapon bought in the shop (GOO$pavise_weapon_1_chip, composeNeedNum 10): EQUIP_STORAGE's chip tab
        // lists them, a chip's ItemGrid opens CHIP_CHECKD_INFO, whose ComposeBtn composes a new weapon from them.
        [Fact]
        public void TenChipsComposeAWeapon()
        {
            const int CHIP = 1055060001;
            EquipService equips = mGame.Get<EquipService>();
            PackagesService packages = mGame.Get<PackagesService>();
            mGame.Get<ShopService>().BuyShopGoods(ShopType.NORMAL, 1117000012, 10); // SGO$pavise_weapon_1_chip, as SHOP_GOODS_BUY buys
            BootedGame.StepUntil(() => packages.GetGoodsNum(CHIP) == 10, "the chips bought");
            int stored = equips.StorageEquipList.Count;

            mGame.Opened.Remove("EQUIP_STORAGE");
            mGame.Get<SGViewFacade>().OpenEquipStorage(0);
            int storage = mGame.WaitEntered("EQUIP_STORAGE");
            Commands.Run("click EquipStoragePanel/Tabbar/TabList/ItemTemplate#3");
            int info = mGame.Click("ChipContainer/ItemGrid#2", "CHIP_CHECKD_INFO");
            Commands.Run("click ComposeBtn");
            BootedGame.StepUntil(() => equips.StorageEquipList.Count == stored + 1, "the weapon composed");
            Assert.Contains(equips.StorageEquipList, e => e.Model.Alias == "EQU$pavise_weapon_1");
            Assert.Equal(0, packages.GetGoodsNum(CHIP));
            mGame.WaitClosed(info);
            mGame.CloseBackHome(storage);
        }
    }
}
