using Assets.Src.SG.M.MPlayer;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class HomeTests
    {
        private readonly GameAtHome mGame;

        public HomeTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheStartEndsAtHomeWithTheRoleNamedOnCreateRole()
        {
            Assert.True(mGame.Views.CheckViewActive(mGame.Opened["HOME"]));
            Assert.False(mGame.Views.CheckViewActive(mGame.Opened["CREATE_ROLE"]));
            Assert.Equal(GameAtHome.ROLE_NAME, mGame.Get<PlayerService>().Player.Name);
        }
    }
}
