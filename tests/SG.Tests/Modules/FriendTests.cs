using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Player;
using SG.Tests.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class FriendTests
    {
        private readonly GameAtHome mGame;

        public FriendTests(GameAtHome game)
        {
            mGame = game;
        }

        private static string TextOf(string name)
        {
            GameObject go = Commands.FindActive(name);
            return go == null ? null : go.GetComponent<Text>().text;
        }

        // HOME's FriendEntry opens FRIEND; it shows the friend count of the server's list against the max of the
        // settings, and the search box finds a player by name on the server and lists it to be added.
        [Fact]
        public void FriendEntryOpensFriendsAndSearchFindsAPlayerByName()
        {
            mGame.Opened.Remove("FRIEND");
            Commands.Run("click FriendEntry");
            int id = mGame.WaitEntered("FRIEND");
            BootedGame.StepUntil(() => TextOf("FriendNum") == "Friend friend num: 0/50", "the friend count");

            Commands.Run("type Input " + GameAtHome.ROLE_NAME);
            Commands.Run("click SearchBtn");
            BootedGame.StepUntil(() => Commands.FindActive("FriendList/FriendItem") != null, "the search result listed");
            Assert.StartsWith(GameAtHome.ROLE_NAME + " ", TextOf("FriendList/FriendItem/Name"));
            Assert.NotNull(Commands.FindActive("FriendList/FriendItem/AddFriendBtn"));
            Assert.Null(Commands.FindActive("FriendList/FriendItem/SendGiftBtn"));

            mGame.Views.CloseView(id);
            UnityEngine.Engine.Step(10);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        // The found player's row carries its own AddFriendBtn: clicking it hands the view that row's player; the presenter
        // empties the search box and asks the server to add that player, which refuses oneself: the refusal floats.
        [Fact]
        public void AddFriendBtnInTheFoundRowAsksTheServerToAddThatPlayer()
        {
            int id = mGame.Click("FriendEntry", "FRIEND");
            Commands.Run("type Input " + GameAtHome.ROLE_NAME);
            Commands.Run("click SearchBtn");
            BootedGame.StepUntil(() => Commands.FindActive("FriendList/FriendItem") != null, "the search result listed");

            Commands.Run("click FriendList/FriendItem/AddFriendBtn");
            mGame.Close(mGame.WaitFloat("没有这个玩家"));
            Assert.Equal("", Commands.FindActive("Input").GetComponent<InputField>().text);
            mGame.CloseBackHome(id);
        }

        // Another player found by name is added: the friend count and the list hold it; a gift sent to it lands in its
        // gift list; its row opens its info, whose DeleteFriendBtn (confirmed) deletes it again.
        [Fact]
        public void AFoundPlayerIsAddedAsFriendListedAndDeleted()
        {
            GameServer.Session peer = mGame.Peer("friend-peer", "关羽");
            int id = mGame.Click("FriendEntry", "FRIEND");
            Commands.Run("type Input 关羽");
            Commands.Run("click SearchBtn");
            BootedGame.StepUntil(() => Commands.FindActive("FriendList/FriendItem") != null, "the search result listed");
            Commands.Run("click FriendList/FriendItem/AddFriendBtn");
            BootedGame.StepUntil(() => TextOf("FriendNum") == "Friend friend num: 1/50", "the friend counted");
            BootedGame.StepUntil(() => Commands.FindActive("FriendList/FriendItem/SendGiftBtn") != null, "the friend's row");
            Assert.StartsWith("关羽 ", TextOf("FriendList/FriendItem/Name"));
            Commands.Run("click FriendList/FriendItem/SendGiftBtn");
            BootedGame.StepUntil(() => TextOf("FriendList/FriendItem/SendGiftBtnText") == "Friend sended gift", "the gift sent");
            FriendListDTO peers = mGame.Ask(peer, FriendRemoteService.P_GetFriendInfo).GetBody<FriendListDTO>();
            Assert.Contains(peers.giftList, g => g.friend.playerName == GameAtHome.ROLE_NAME && !g.gain);

            int info = mGame.Click("FriendList/FriendItem", "COMMON_PLAYER_INFO");
            int confirm = mGame.Click("DeleteFriendBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            mGame.WaitClosed(info);
            BootedGame.StepUntil(() => TextOf("FriendNum") == "Friend friend num: 0/50", "the friend deleted");
            mGame.CloseBackHome(id);
        }

        // A name no player has: the server refuses the search, the refusal floats and nobody is listed to be added.
        [Fact]
        public void SearchingANameNobodyHasListsNobody()
        {
            mGame.Opened.Remove("FRIEND");
            Commands.Run("click FriendEntry");
            int id = mGame.WaitEntered("FRIEND");
            Commands.Run("type Input 无此人");
            Commands.Run("click SearchBtn");
            BootedGame.StepUntil(() => Commands.Run("tree").Contains("\"没有这个玩家\""), "the refusal");
            UnityEngine.Engine.Step(10);
            Assert.Null(Commands.FindActive("FriendList/FriendItem"));

            mGame.Views.CloseView(id);
            UnityEngine.Engine.Step(10);
            Assert.False(mGame.Views.CheckViewActive(id));
        }

        // A gift another player presents lists on the gift tab; its GainGiftBtn gains it and the gained count grows.
        [Fact]
        public void AGiftFromAnotherPlayerIsGained()
        {
            GameServer.Session giver = mGame.Peer("friend-giver", "张飞");
            long me = mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.PlayerID;
            Assert.Equal(0, mGame.Ask(giver, FriendRemoteService.P_AddFriend, me).ResultCode);
            Assert.Equal(0, mGame.Ask(giver, FriendRemoteService.P_Present, me).ResultCode);
            int id = mGame.Click("FriendEntry", "FRIEND");
            Commands.Run("click Tabbar(Clone)/TabList/ItemTemplate#3");
            BootedGame.StepUntil(() => Commands.FindActive("GiftList/GiftItem/GainGiftBtn") != null, "the gift listed");
            Assert.StartsWith("张飞 ", TextOf("GiftList/GiftItem/Name"));
            string before = TextOf("GiftNum");
            Commands.Run("click GiftList/GiftItem/GainGiftBtn");
            BootedGame.StepUntil(() => TextOf("GiftList/GiftItem/GainGiftBtnText") == "Friend gained gift", "the gift gained");
            Assert.NotEqual(before, TextOf("GiftNum"));
            mGame.CloseBackHome(id);
        }
    }
}
