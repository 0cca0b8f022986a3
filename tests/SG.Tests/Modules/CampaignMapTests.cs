using System.Collections.Generic;
using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.Server.Service;
using SG.Tests.Common;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Player;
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

        // The top chapter's map (what a click on its chapter in CAMPAIGN opens) shows its opened levels; the newest one
        // opens CAMPAIGN_MAP_CHALLENGE, whose challenge opens TROOP_NO_ANIME; the strongest form (the player's general
        // and soldiers) fights it on BATTLE up to a won BATTLE_RESULT with silver; the level passes with all its stars,
        // the next level opens and the fight costs the level's energy.
        [Fact]
        public void APlayerFightsTheNewestLevelFromTheMapAndPassesIt()
        {
            CampaignService campaigns = mGame.Get<CampaignService>();
            ResourcesService res = mGame.Get<ResourcesService>();
            CampaignChapter chapter = campaigns.GetTopChapter(CampaignType.NORMAL);
            CampaignLevel level = chapter.GetLastOpenLevel();
            long energy = res.GetResourceNum(ResourcesType.ENERGY);
            long silver = res.GetResourceNum(ResourcesType.SILVER);

            mGame.Opened.Remove("CAMPAIGN_MAP");
            mGame.Get<SGViewFacade>().OpenCampaignMap(chapter.ItemID);
            int map = mGame.WaitEntered("CAMPAIGN_MAP");
            int result = WinLevel(mGame, level);
            Assert.Equal(energy - level.Model.CostResNum, res.GetResourceNum(ResourcesType.ENERGY));
            Assert.True(res.GetResourceNum(ResourcesType.SILVER) > silver);
            CampaignLevel next = chapter.GetLevel(level.ItemID + 1);
            Assert.True(next == null || next.Opened);
            // the result closed, the map shows again: its close button brings HOME back
            mGame.Close(result);
            SG.Tests.Common.BootedGame.StepUntil(() => UnityEngine.GameObject.Find("CampaignMapPanel") != null, "the map shown again");
            Assert.StartsWith("clicked", Commands.Run("click CampaignMapPanel/CloseButton"));
            mGame.WaitClosed(map);
            mGame.CloseBackHome();
        }
    
        // The map's newest level (its CampaignItem) challenged with the most power and won: BATTLE_RESULT shows the win and
        // its award, the level passed with three stars. Returns BATTLE_RESULT's id.
        internal static int WinLevel(GameAtHome game, CampaignLevel level)
        {
            int challenge = game.Click("CampaignItem", "CAMPAIGN_MAP_CHALLENGE");
            Assert.Equal(level.Model.Name, game.ViewDataOf<Assets.Src.SG.M.MCampaignMap.Challenge.CampaignMapChallengeViewData>(challenge).Title.Value);
            int result = Fight(game);
            BattleResultViewData vd = game.ViewDataOf<BattleResultViewData>(result);
            Assert.True(vd.IsAtkWin.Value);
            Assert.True(vd.ShowAward.Value);
            SG.Tests.Common.BootedGame.StepUntil(() => level.Passed, "the level's pass pushed");
            Assert.Equal(3, level.Star);
            return result;
        }

        // The open challenge's ChallengeButton, TROOP's most power sent to the fight: returns BATTLE_RESULT's id.
        internal static int Fight(GameAtHome game)
        {
            game.Click("ChallengeButton", "TROOP_NO_ANIME");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            game.Opened.Remove("BATTLE_RESULT");
            game.Click("BattleBtn", "BATTLE");
            return game.WaitEntered("BATTLE_RESULT");
        }

        // With less energy than a level costs (spent by fights as a challenge sends them), the challenge's ChallengeButton
        // offers the energy for gold (NORMAL_CONFIRM_BOX); its SureBtn buys RES$energy's buyNum for the buy's cost.
        [Fact]
        public void AChallengeWithoutTheEnergyOffersToBuyItAndBuysIt()
        {
            ResourcesService res = mGame.Get<ResourcesService>();
            CampaignChapter chapter = mGame.Get<CampaignService>().GetTopChapter(CampaignType.NORMAL);
            CampaignLevel level = chapter.GetLastOpenLevel();
            SpendEnergyByFights(level.ItemID, res);
            long energy = res.GetResourceNum(ResourcesType.ENERGY);
            long gold = res.GetResourceNum(ResourcesType.GOLD);
            int cost = 20 * (res.GetResource(ResourcesType.ENERGY).BuyTimes + 1);

            mGame.Opened.Remove("CAMPAIGN_MAP");
            mGame.Get<SGViewFacade>().OpenCampaignMap(chapter.ItemID);
            int map = mGame.WaitEntered("CAMPAIGN_MAP");
            int challenge = mGame.Click("CampaignItem", "CAMPAIGN_MAP_CHALLENGE");
            int confirm = mGame.Click("ChallengeButton", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.ENERGY) == energy + 50, "the energy bought");
            Assert.Equal(gold - cost, res.GetResourceNum(ResourcesType.GOLD));
            mGame.CloseBackHome(challenge, map);
        }

        // Fights of the level with no fighters (lost, as the game's challenge sends them) until its energy is short.
        private void SpendEnergyByFights(int levelItemID, ResourcesService res)
        {
            CampaignLevel level = mGame.Get<CampaignService>().GetLevel(levelItemID);
            int form = mGame.Get<FormService>().GetForm(FormType.BATTLE).ItemID;
            while (res.GetResourceNum(ResourcesType.ENERGY) >= level.Model.CostResNum)
            {
                long energy = res.GetResourceNum(ResourcesType.ENERGY);
                mGame.Get<CampaignRemoteService>().BattleCampaign(levelItemID,
                    FormUtils.FormInfoToDTO(new FormInfo(form, new List<FormFighterInfo>(), 0, 0)));
                BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.ENERGY) < energy, "the fight's energy spent");
            }
        }

        // CAMPAIGN_MAP's box of the first chapter (passed with all its stars, as many as the box's) opens CAMPAIGN_REWARD;
        // its RewardButton gains the box's silver and universal souls once: the box shows gained and the view closes.
        [Fact]
        public void AChaptersBoxIsGainedOnceItsStarsReachTheBoxs()
        {
            CampaignChapter chapter = mGame.Get<CampaignService>().GetChapter(1101000001);
            CampaignBox box = chapter.GetBox(CampaignActionType.GAIN_LOW_CHAPTER_AWARD);
            Assert.True(box.CanGain && chapter.Star >= box.Model.Star);
            ResourcesService res = mGame.Get<ResourcesService>();
            long silver = res.GetResourceNum(ResourcesType.SILVER);
            long souls = mGame.Get<PackagesService>().GetGoodsNum("GOO$general_soul_mult");

            mGame.Opened.Remove("CAMPAIGN_MAP");
            mGame.Get<SGViewFacade>().OpenCampaignMap(chapter.ItemID);
            int map = mGame.WaitEntered("CAMPAIGN_MAP");
            int reward = mGame.Click("BoxesPanel/GainRewardButton", "CAMPAIGN_REWARD");
            Assert.True(Commands.FindActive("CampaignRewardPanel/RewardButton").GetComponent<UnityEngine.UI.Button>().interactable);
            Assert.StartsWith("clicked", Commands.Run("click RewardButton"));
            mGame.WaitClosed(reward);
            Assert.False(box.CanGain);
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.SILVER) == silver + 1000, "the box's silver");
            BootedGame.StepUntil(() => mGame.Get<PackagesService>().GetGoodsNum("GOO$general_soul_mult") == souls + 10, "the box's souls");
            // a taken box's RewardButton is greyed
            reward = mGame.Click("BoxesPanel/GainRewardButton", "CAMPAIGN_REWARD");
            Assert.False(Commands.FindActive("CampaignRewardPanel/RewardButton").GetComponent<UnityEngine.UI.Button>().interactable);
            mGame.Close(reward);
            mGame.CloseBackHome(map);
        }

        // Sweeping (HangUpButton) needs VIP CAMPAIGN_HANG_UP_VIP_LEVEL: at VIP 0 it offers the pay plan. Once the game
        // server grants the VIP a payment would, it opens TROOP_NO_ANIME for a sweep; MopUpBtn opens CAMPAIGN_HANG_UP,
        // whose sweeps spend the level's energy for its silver.
        [Fact]
        public void SweepingALevelNeedsTheVipLevelAPaymentGives()
        {
            CampaignLevel level = mGame.Get<CampaignService>().GetLevel(1102000001);
            ResourcesService res = mGame.Get<ResourcesService>();
            VipService vip = mGame.Get<VipService>();
            mGame.Opened.Remove("CAMPAIGN_MAP_CHALLENGE");
            mGame.Get<SGViewFacade>().OpenCampaignMapChallenge(level.ItemID);
            int challenge = mGame.WaitEntered("CAMPAIGN_MAP_CHALLENGE");
            mGame.Close(mGame.Click("HangUpButton", "NORMAL_CONFIRM_BOX"));
            int troop = 0;
            try
            {
                mGame.Server.GrantVip(GameAtHome.ROLE_NAME, 1);
                mGame.Get<PlayerRemoteService>().GetPower();
                BootedGame.StepUntil(() => vip.VipLevel == 1, "the VIP pushed");
                if (res.GetResourceNum(ResourcesType.ENERGY) < level.Model.CostResNum)
                {
                    res.BuyResource(ResourcesType.ENERGY, 1, true);
                    BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.ENERGY) >= level.Model.CostResNum, "energy bought");
                }
                long energy = res.GetResourceNum(ResourcesType.ENERGY);
                long silver = res.GetResourceNum(ResourcesType.SILVER);
                troop = mGame.Click("HangUpButton", "TROOP_NO_ANIME");
                Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
                int sweep = mGame.Click("MopUpBtn", "CAMPAIGN_HANG_UP");
                BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.SILVER) > silver, "a sweep's silver");
                Assert.True(res.GetResourceNum(ResourcesType.ENERGY) < energy);
                mGame.Close(sweep);
            }
            finally
            {
                mGame.Server.GrantVip(GameAtHome.ROLE_NAME, 0);
                mGame.Get<PlayerRemoteService>().GetPower();
                BootedGame.StepUntil(() => vip.VipLevel == 0, "the VIP back to 0");
            }
            mGame.CloseBackHome(challenge, troop);
        }

        // A fight's energy change keeps the day's energy buys (the next buy's box asks what the server takes).
        [Fact]
        public void AFightsEnergyChangeKeepsTheDaysBuys()
        {
            ResourcesService res = mGame.Get<ResourcesService>();
            long energy = res.GetResourceNum(ResourcesType.ENERGY);
            int bought = res.GetResource(ResourcesType.ENERGY).BuyTimes;
            res.BuyResource(ResourcesType.ENERGY, 1, true);
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.ENERGY) == energy + 50, "the energy bought");
            Assert.Equal(bought + 1, res.GetResource(ResourcesType.ENERGY).BuyTimes);
            CampaignLevel level = mGame.Get<CampaignService>().GetTopChapter(CampaignType.NORMAL).GetLastOpenLevel();
            int form = mGame.Get<FormService>().GetForm(FormType.BATTLE).ItemID;
            mGame.Get<CampaignRemoteService>().BattleCampaign(level.ItemID,
                FormUtils.FormInfoToDTO(new FormInfo(form, new List<FormFighterInfo>(), 0, 0)));
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.ENERGY) < energy + 50, "the fight's energy spent");
            Assert.Equal(bought + 1, res.GetResource(ResourcesType.ENERGY).BuyTimes);
        }
    }
}
