using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MCampaign.Domain;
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
            // the equips gone and the iron got come in two pushes
            BootedGame.StepUntil(() => equips.StorageEquipList.Count == 0
                && resources.GetResourceNum(ResourcesType.IRON) >= iron + 300 + 100, "the stored equips decomposed for their iron"); // the weapon's 1 + 2, the armor's 0 + 1
            mGame.CloseBackHome(decomposeInfo, decompose, storage, id);
        }
        // The lancer's empty weapon slot (none in the storage) opens EQUIP_GAIN_INFO, whose 装备战役 row (ItemTemplate#3: after
        // the list's template and the 装备抽取 row) opens the equip campaign's CAMPAIGN_MAP; its newest level is fought as
        // a campaign level's (CAMPAIGN_MAP_CHALLENGE, TROOP_NO_ANIME's strongest form, BATTLE) for its costResNum of
        // EQUIP_EXPEDITION_TIMES, up to a won BATTLE_RESULT with the equip its gainDesc names, put in the storage; the
        // level passes with its stars and the next opens.
        [Fact]
        public void AnEmptySlotLeadsToTheEquipCampaignWhoseLevelIsFought()
        {
            EquipService equips = mGame.Get<EquipService>();
            ResourcesService res = mGame.Get<ResourcesService>();
            CampaignChapter chapter = mGame.Get<CampaignService>().GetTopChapter(CampaignType.EQUIP);
            CampaignLevel level = chapter.GetLastOpenLevel();
            long times = res.GetResourceNum(ResourcesType.EQUIP_EXPEDITION_TIMES);
            int stored = equips.StorageEquipList.Count;

            mGame.Opened.Remove("EQUIP");
            mGame.Get<SGViewFacade>().OpenEquip(1);
            int id = mGame.WaitEntered("EQUIP");
            int gain = mGame.Click("EquipItem#1", "EQUIP_GAIN_INFO");
            int map = mGame.Click("EquipGainInfoPanel/ScrollView/ItemTemplate#3/GoBtn", "CAMPAIGN_MAP");
            mGame.WaitClosed(gain);
            int result = CampaignMapTests.WinLevel(mGame, level);
            Assert.Equal(times - level.Model.CostResNum, res.GetResourceNum(ResourcesType.EQUIP_EXPEDITION_TIMES));
            BootedGame.StepUntil(() => equips.StorageEquipList.Count == stored + 1, "the level's equip stored");
            Assert.Contains(equips.StorageEquipList, e => e.Model.Name == level.Model.GainDesc);
            CampaignLevel next = chapter.GetLevel(level.ItemID + 1);
            Assert.True(next == null || next.Opened);
            mGame.Close(result);
            BootedGame.StepUntil(() => UnityEngine.GameObject.Find("CampaignMapPanel") != null, "the map shown again");
            Assert.StartsWith("clicked", Commands.Run("click CampaignMapPanel/CloseButton"));
            mGame.WaitClosed(map);
            mGame.CloseBackHome(id);
        }

        // With the times spent (fights with no fighters, lost, as the game's challenge sends them), the challenge's
        // ChallengeButton offers a time for gold (NORMAL_CONFIRM_BOX); its SureBtn buys RES$equip_expedition_times'
        // buyNum for its buyCostNumFx, the buys made counted in the next one's cost.
        [Fact]
        public void AnEquipLevelsChallengeWithoutTimesBuysOne()
        {
            ResourcesService res = mGame.Get<ResourcesService>();
            CampaignChapter chapter = mGame.Get<CampaignService>().GetTopChapter(CampaignType.EQUIP);
            int level = chapter.GetLastOpenLevel().ItemID;
            int form = mGame.Get<Assets.Src.SG.M.MForm.FormService>().GetForm(FormType.BATTLE).ItemID;
            while (res.GetResourceNum(ResourcesType.EQUIP_EXPEDITION_TIMES) > 0)
            {
                long left = res.GetResourceNum(ResourcesType.EQUIP_EXPEDITION_TIMES);
                mGame.Get<Assets.Src.SG.Server.Service.CampaignRemoteService>().BattleCampaign(level, Assets.Src.SG.M.MForm.FormUtils.FormInfoToDTO(
                    new Assets.Src.SG.M.MForm.Domain.FormInfo(form, new System.Collections.Generic.List<Assets.Src.SG.M.MForm.Domain.FormFighterInfo>(), 0, 0)));
                BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.EQUIP_EXPEDITION_TIMES) < left, "a time spent");
            }
            long gold = res.GetResourceNum(ResourcesType.GOLD);
            int cost = 10 * (res.GetResource(ResourcesType.EQUIP_EXPEDITION_TIMES).BuyTimes + 1);

            mGame.Opened.Remove("CAMPAIGN_MAP");
            mGame.Get<SGViewFacade>().OpenEquipCampaignMap();
            int map = mGame.WaitEntered("CAMPAIGN_MAP");
            int challenge = mGame.Click("CampaignItem", "CAMPAIGN_MAP_CHALLENGE");
            int confirm = mGame.Click("ChallengeButton", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.EQUIP_EXPEDITION_TIMES) == 1, "a time bought");
            Assert.Equal(gold - cost, res.GetResourceNum(ResourcesType.GOLD));
            Assert.Equal(cost / 10, res.GetResource(ResourcesType.EQUIP_EXPEDITION_TIMES).BuyTimes);
            mGame.CloseBackHome(challenge, map);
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
