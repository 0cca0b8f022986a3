/*
 * Checks CAMPAIGN and CAMPAIGN_MAP against the services behind them. CAMPAIGN's energy text and
 * chapter items are compared with ResourcesService and CampaignService, and the map's opened
 * levels with the chapter that its view data names. Each view opened by a click through Commands
 * is closed again, because the Home collection's tests share one running game.
 */
using System.Linq;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.M.MCampaignMap.Map;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class CampaignTests
    {
        private readonly GameAtHome mGame;

        public CampaignTests(GameAtHome game)
        {
            mGame = game;
        }

        // HOME's campaign entry opens CAMPAIGN: an item for each chapter CampaignService has opened (and for the next
        // one to open), and the energy line as ResourcesService counts it.
        [Fact]
        public void TheCampaignEntryOpensTheCampaignWithItsChaptersAndEnergy()
        {
            // Opened maps view names to ids, and removing CAMPAIGN's entry keeps WaitEntered from
            // being satisfied by an earlier record of the view.
            mGame.Opened.Remove("CAMPAIGN");
            Commands.Run("click CampaignEntry");
            int id = mGame.WaitEntered("CAMPAIGN");
            try
            {
                Engine.Step(5);

                Resource energy = mGame.Get<ResourcesService>().GetResource(ResourcesType.ENERGY);
                // The expected text is rebuilt from the resource's own numbers, so 30 energy of
                // 120 reads "Campaign energy desc: 30/120".
                Assert.Equal("Campaign energy desc: " + energy.Number + "/" + energy.MaxNumber,
                    GameObject.Find("ResText").GetComponent<Text>().text);
                int shown = 0;
                // Only children that are active themselves are counted, so hidden items under the
                // panel add nothing.
                foreach (Transform item in Commands.FindActive("CampaignPanel/CampaignPanel").transform)
                {
                    shown += item.gameObject.activeSelf ? 1 : 0;
                }
                CampaignService campaigns = mGame.Get<CampaignService>();
                var top = campaigns.GetTopChapter(CampaignType.NORMAL);
                // One more item is expected when a top chapter exists and has a next one: three
                // opened chapters with a next chapter give four items.
                int next = top != null && top.Model.HasNextChapter ? 1 : 0;
                Assert.Equal(campaigns.GetOpenedChapterStream(CampaignType.NORMAL).Count() + next, shown);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving CAMPAIGN open for the
                // collection's next test.
                mGame.Views.CloseView(id);
            }
            Engine.Step(5);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        // A chapter's item on CAMPAIGN opens CAMPAIGN_MAP on that chapter, showing the levels it has opened; the map's
        // close button brings CAMPAIGN back.
        [Fact]
        public void AChapterOfTheCampaignOpensItsMap()
        {
            int id = mGame.Click("CampaignEntry", "CAMPAIGN");
            Engine.Step(5);
            int map = mGame.Click("CampaignChapterPanel", "CAMPAIGN_MAP");
            CampaignMapViewData vd = mGame.ViewDataOf<CampaignMapViewData>(map);
            CampaignChapter chapter = mGame.Get<CampaignService>().GetChapter(vd.ChapterItemID.Value);
            Assert.True(chapter.Opened);
            // Opened levels are counted on both sides: in the chapter's level stream and in the
            // map's level list.
            Assert.Equal(chapter.LevelStream.Filter(l => l.Opened).Count(), vd.LevelList.DataList.Count(l => l.Opened.Value));

            Assert.StartsWith("clicked", Commands.Run("click CampaignMapPanel/CloseButton"));
            mGame.WaitClosed(map);
            Assert.True(mGame.Views.CheckViewActive(id));
            mGame.CloseBackHome(id);
        }
    }
}
