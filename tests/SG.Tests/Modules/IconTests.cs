using System.Linq;
using Assets.Src.SG.M.MOptions.View.HeadSettings;
using Assets.Src.SG.M.MPlayer;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class IconTests
    {
        private readonly GameAtHome mGame;

        public IconTests(GameAtHome game)
        {
            mGame = game;
        }

        // OPTIONS' HeadSettingBtn opens HEAD_SETTINGS on the heads (the HEAD models, opened as the server lists them); a
        // head picked (HeadSettingsPresenter.SetHeadItemView, what its HeadItem click calls) becomes the player's on
        // ChangeHead, what SureBtn calls (the view stops loading on its placeholder prefab's empty list before it binds
        // its buttons).
        [Fact]
        public void APickedHeadBecomesThePlayersHead()
        {
            int options = mGame.Click("OptionsEntry", "OPTIONS");
            int id = mGame.Click("HeadSettingBtn", "HEAD_SETTINGS");
            HeadSettingsViewData data = mGame.ViewDataOf<HeadSettingsViewData>(id);
            BootedGame.StepUntil(() => data.HeadSelectGroup.DataList.Count > 0
                && data.HeadSelectGroup.DataList[0].HeadItemList.DataList.Any(h => h.IsOpened.Value), "the open heads");
            HeadItemViewData other = data.HeadSelectGroup.DataList[0].HeadItemList.DataList
                .First(h => h.IsOpened.Value && h.HeadModel.Value.ItemID != mGame.Get<PlayerService>().Player.Head);

            HeadSettingsPresenter presenter = mGame.ViewDataOf<HeadSettingsPresenter>(id);
            presenter.SetHeadItemView(other);
            presenter.ChangeHead();
            BootedGame.StepUntil(() => mGame.Get<PlayerService>().Player.Head == other.HeadModel.Value.ItemID, "the head changed");
            mGame.CloseBackHome(id, options);
        }
    }
}
