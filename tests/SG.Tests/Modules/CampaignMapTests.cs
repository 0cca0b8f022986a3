using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class CampaignMapTests
    {
        private readonly GameAtHome mGame;

        public CampaignMapTests(GameAtHome game)
        {
            mGame = game;
        }

        // CAMPAIGN_HANG_UP opens only while the player has energy: without it the facade floats the prompt instead
        // (the new player of the game server stand-in starts with no energy).
        [Fact]
        public void HangUpWithoutEnergyFloatsThePromptInsteadOfOpening()
        {
            Assert.False(mGame.Get<ResourcesService>().HasResourceNum(ResourcesType.ENERGY));
            mGame.Opened.Remove("CAMPAIGN_HANG_UP");
            mGame.Opened.Remove("FLOAT");

            Assert.Equal(0, mGame.Get<SGViewFacade>().OpenCampaignHangUp(1, null));
            // the prompt floats, then closes itself after COMMON_FLOAT_TIME
            mGame.WaitClosed(mGame.WaitFloat("Campaign hang up not enough energy"));
            Assert.False(mGame.Opened.ContainsKey("CAMPAIGN_HANG_UP"));
        }
    }
}
