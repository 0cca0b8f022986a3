using Assets.Src.Core.Common;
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

        // NovicePacksService opens the view when a game starts with the guide done and novice packs to gain (the
        // shared game starts a new role in its guide, with none): opened here by the same call, then gained.
        [Fact]
        public void TheNovicePacksViewShowsTheListedAwardsAndClosesOnceGained()
        {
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
            Player.Commands.Run("click NovicePacksPanel/RewardBtn");
            BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(id), "NOVICEPACKS closed");
        }
    }
}
