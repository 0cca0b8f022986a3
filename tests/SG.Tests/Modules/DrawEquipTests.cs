using Assets.Src.SG.M.MDrawEquip.View;
using Assets.Src.SG.M.MEquip;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class DrawEquipTests
    {
        private readonly GameAtHome mGame;

        public DrawEquipTests(GameAtHome game)
        {
            mGame = game;
        }

        // HOME's DrawEquipEntry opens DRAW_EQUIP; with the new player's free draw its FreeBtn draws once: the free draw
        // is used up, the drawn equip goes to the storage and shows as the reward.
        [Fact]
        public void TheFreeBtnDrawsAnEquipIntoTheStorage()
        {
            ResourcesService resources = mGame.Get<ResourcesService>();
            EquipService equips = mGame.Get<EquipService>();
            int stored = equips.StorageEquipList.Count;
            HomeActivityEntries.ShowVertical(mGame);
            HomeActivityEntries.Click("DrawEquipEntry");
            int id = mGame.WaitEntered("DRAW_EQUIP");
            Assert.Equal(1, resources.GetResourceNum(ResourcesType.NORMAL_EQUIP_TREASURE_FREE_TIMES));

            Commands.Run("click FreeBtn");
            BootedGame.StepUntil(() => equips.StorageEquipList.Count == stored + 1, "the equip drawn");
            Assert.Equal(0, resources.GetResourceNum(ResourcesType.NORMAL_EQUIP_TREASURE_FREE_TIMES));
            DrawEquipViewData data = mGame.ViewDataOf<DrawEquipViewData>(id);
            BootedGame.StepUntil(() => data.RewardViewData.AwardList.Count == 1, "the reward shown");

            mGame.Views.CloseView(id);
            HomeActivityEntries.WaitHome();
        }
    }
}
