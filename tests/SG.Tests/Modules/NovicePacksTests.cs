using Assets.Src.Core.Common;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using SG.Tests.Common;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class NovicePacksTests
    {
        private readonly GameAtHome mGame;

        public NovicePacksTests(GameAtHome game)
        {
            mGame = game;
        }

        // NovicePacksService opens the view when a game is entered with the guide done and a novice pack to gain (a new
        // player holds one; the shared game entered as a new role, in its guide): opened here by the same call, then
        // gained, paying what it lists; a second gain is refused.
        [Fact]
        public void TheNovicePacksViewShowsTheListedAwardsAndClosesOnceGained()
        {
            mGame.Opened.Remove("NOVICEPACKS");
            mGame.Get<SGViewFacade>().OpenNovicePacks();
            int id = mGame.WaitEntered("NOVICEPACKS");
            // one award grid a listed award ({"alias":"RES$gold","num":100}|...), with its number
            string[] listed = "NOVICEPACKS_AWARD_LIST".GetLan().Split('|');
            Transform list = Player.Commands.FindActive("NovicePacksPanel/AwardList").transform;
            int shown = 0;
            for (int i = 0; i < list.childCount; i++)
            {
                Transform item = list.GetChild(i);
                if (item.gameObject.activeSelf)
                {
                    string num = Regex.Match(listed[shown], "\"num\":(\\d+)").Groups[1].Value;
                    Assert.Contains(">" + num + "<", item.Find("Grid/RightText").GetComponent<Text>().text);
                    shown++;
                }
            }
            Assert.Equal(listed.Length, shown);
            ResourcesService res = mGame.Get<ResourcesService>();
            long gold = res.GetResourceNum(ResourcesType.GOLD), food = res.GetResourceNum(ResourcesType.FOOD);
            Assert.Equal(1, res.GetResourceNum(ResourcesType.NOVICE_PACKS_TIMES));
            Player.Commands.Run("click NovicePacksPanel/RewardBtn");
            BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(id), "NOVICEPACKS closed");
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.NOVICE_PACKS_TIMES) == 0, "the pack spent");
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.GOLD) != gold && res.GetResourceNum(ResourcesType.FOOD) != food, "the pack's award pushed");
            Assert.Equal(gold + 100, res.GetResourceNum(ResourcesType.GOLD));
            Assert.Equal(food + 10000, res.GetResourceNum(ResourcesType.FOOD));

            mGame.Opened.Remove("NOVICEPACKS");
            mGame.Get<SGViewFacade>().OpenNovicePacks();
            id = mGame.WaitEntered("NOVICEPACKS");
            Player.Commands.Run("click NovicePacksPanel/RewardBtn");
            Player.Commands.Run("frames 60");
            Assert.True(mGame.Views.CheckViewActive(id));
            Assert.Equal(gold + 100, res.GetResourceNum(ResourcesType.GOLD));
            mGame.Close(id);
        }
    }
}
