/*
 * Drives the chat screen end to end on a shared game that sits at home. Each test opens CHAT by a
 * click or a view-facade call, then types and clicks through Commands. Peer sessions on the test
 * game server speak or read as other players. BootedGame.StepUntil polls until the view tree or
 * ChatService state shows the expected result. Every test closes the views it opened with
 * CloseBackHome, so the next test again starts from home.
 */
using System.Linq;
using Assets.Src.SG.M.MChat;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.M.MCommon.PlayerInfo;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    /// <summary>
    /// Tests in this xUnit collection run one at a time and get the same GameAtHome fixture, so
    /// chat history, legion membership and shields carry over from one test to the next.
    /// </summary>
    [Collection("Home")]
    public class ChatTests
    {
        private readonly GameAtHome mGame;

        public ChatTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void ChatEntryOpensChatWhoseShieldBtnShowsTheServersShieldList()
        {
            // Click returns the opened view's id, which CloseBackHome later needs to close it.
            int chat = mGame.Click("ChatEntry", "CHAT");
            Assert.Contains("\"Chat title\"", Commands.Tree());

            int shield = mGame.Click("ShieldBtn", "SHIELD");
            // The count must read 0 here; the shield test below removes its shield before ending,
            // which keeps this true whichever test runs first.
            BootedGame.StepUntil(() => Commands.Tree().Contains("\"Chat shield shield num: 0/50\""), "the shield list shown");
            // Ids are passed from the innermost view outward: SHIELD sits over CHAT.
            mGame.CloseBackHome(shield, chat);
        }

        // A message sent to the world channel comes back from the server as the player's own chat (made a NORMAL text
        // content by TextContentService).
        [Fact]
        public void AMessageSentToTheWorldComesBackAndStaysWhenAnotherArrives()
        {
            int chat = mGame.Click("ChatEntry", "CHAT");
            Commands.Run("type ContentInput 天下大势");
            // Commands.Run answers with text starting "clicked" only when the click reached the
            // button.
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            BootedGame.StepUntil(() => Commands.Tree().Contains("Content [active] \"天下大势\""), "the message back");
            // The player's own line lands in a MyChat row of the world list, and the input field
            // is emptied after sending.
            Assert.Equal("天下大势", Commands.FindActive("PanelList0/ItemTemplate/MyChat/Content").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("", Commands.FindActive("ContentInput").GetComponent<UnityEngine.UI.InputField>().text);

            // another player's line arrives below it (scrolled to the end), and it stays
            GameServer.Session peer = mGame.Peer("world-peer", "孙权");
            // Result code 0 means the server accepted the peer's line in the world channel.
            Assert.Equal(0, mGame.Ask(peer, ChatRemoteService.P_Speak, (int)ChatChannelType.WORLD, "江东之主", 0L).ResultCode);
            // NewNum reaching 1 shows the client's pull has taken in the peer's line as new,
            // before the list is scrolled to reveal it.
            BootedGame.StepUntil(() => mGame.Get<ChatService>().GetChannel(ChatChannelType.WORLD).NewNum == 1, "the line pulled");
            Assert.StartsWith("scrolled", Commands.Run("scroll PanelList0 1"));
            Assert.StartsWith("scrolled", Commands.Run("scroll PanelList0 0"));
            BootedGame.StepUntil(() => Commands.Tree().Contains("Content [active] \"江东之主\""), "the other player's line");
            // The player's earlier line must still be in the tree after the new one arrived.
            Assert.Contains("Content [active] \"天下大势\"", Commands.Tree());
            mGame.CloseBackHome(chat);
        }

        // A member of a legion speaks in CHAT's legion tab: the line comes back in the legion's channel.
        [Fact]
        public void ALegionMemberSpeaksInTheLegionChannel()
        {
            // InLegion makes the player a legion member; its views are closed at once, before CHAT
            // opens.
            mGame.CloseBackHome(LegionTests.InLegion(mGame));
            int chat = mGame.Click("ChatEntry", "CHAT");
            // The tab is picked by the legion channel's position in ChatUtil.ChannelTypeList; the
            // wait below expects that channel's rows in PanelList1.
            mGame.ViewDataOf<ChatPresenter>(chat).SelectTab(ChatUtil.ChannelTypeList.IndexOf(ChatChannelType.LEGION));
            // Waits out the legion channel's speaking cool-down before sending.
            BootedGame.StepUntil(() => !mGame.Get<ChatService>().CheckSpeakInCD(ChatChannelType.LEGION), "the channel's cd over");
            Commands.Run("type ContentInput 桃园结义");
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            BootedGame.StepUntil(() => Commands.FindActive("PanelList1/ItemTemplate/MyChat") != null
                && Commands.Tree().Contains("Content [active] \"桃园结义\""), "the legion line shown");
            mGame.CloseBackHome(chat);
        }

        // A face picked from CHAT's face panel (SelectFaceBtn) is sent to the channel as the player's chat.
        [Fact]
        public void AFacePickedIsSent()
        {
            int chat = mGame.Click("ChatEntry", "CHAT");
            ChatService chats = mGame.Get<ChatService>();
            BootedGame.StepUntil(() => !chats.CheckSpeakInCD(ChatChannelType.WORLD), "the channel's cd over");
            Assert.StartsWith("clicked", Commands.Run("click SelectFaceBtn"));
            Assert.StartsWith("clicked", Commands.Run("click ChatFacePanel/ItemTemplate/ChatFace"));
            // The face may still sit in NewList rather than ChatList, so both are searched for a
            // line from the player whose content is one of the face words.
            BootedGame.StepUntil(() => chats.GetChannel(ChatChannelType.WORLD).ChatList.Concat(chats.GetChannel(ChatChannelType.WORLD).NewList)
                .Any(c => c.Speaker.Name == GameAtHome.ROLE_NAME && ChatUtil.GetFaceWordList().Contains(c.TextContent.Content)), "the face sent");
            mGame.CloseBackHome(chat);
        }

        // A private chat (CHAT opened on the person channel for a player, as the player info's ChatBtn does) reaches
        // that player, and its answer shows in the channel.
        [Fact]
        public void APrivateChatReachesTheOtherPlayerAndItsAnswerComesBack()
        {
            GameServer.Session peer = mGame.Peer("chat-peer", "诸葛亮");
            mGame.Opened.Remove("CHAT");
            // The private chat is opened by the other player's name.
            mGame.Get<SGViewFacade>().OpenPrivateChat("诸葛亮");
            int chat = mGame.WaitEntered("CHAT");
            Commands.Run("type ContentInput 三顾茅庐");
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            // The player's own line shows in PanelList2, the person channel's list.
            BootedGame.StepUntil(() => Commands.FindActive("PanelList2/ItemTemplate/MyChat") != null, "the private chat shown");
            // The peer reads its own person channel from the server, which proves the line reached
            // it and not just the sender's view.
            ChannelDTO got = mGame.Ask(peer, ChatRemoteService.P_GetChannel, (int)ChatChannelType.PERSON, 0L).GetBody<ChannelDTO>();
            Assert.Contains(got.chatList, c => c.speakerName == GameAtHome.ROLE_NAME && c.content == "三顾茅庐");

            // SpeakToOther addresses the answer by the player's role name.
            Assert.Equal(0, mGame.Ask(peer, ChatRemoteService.P_SpeakToOther, GameAtHome.ROLE_NAME, "愿效犬马", 0L).ResultCode);
            // the channel's next pull brings it as new; scrolling the list to its end shows it
            BootedGame.StepUntil(() => mGame.Get<ChatService>().GetChannel(ChatChannelType.PERSON).NewNum == 1, "the answer pulled");
            Assert.StartsWith("scrolled", Commands.Run("scroll PanelList2 1"));
            Assert.StartsWith("scrolled", Commands.Run("scroll PanelList2 0"));
            BootedGame.StepUntil(() => Commands.Tree().Contains("Content [active] \"愿效犬马\""), "the answer shown");
            mGame.CloseBackHome(chat);
        }

        // The player info's ShieldBtn shields that player: SHIELD lists it; its DeleteBtn takes it off again.
        [Fact]
        public void AShieldedPlayerIsListedInShieldAndRemoved()
        {
            GameServer.Session peer = mGame.Peer("shield-peer", "曹操");
            // The player info view is opened by player id, not by name.
            long peerID = peer.Player.PlayerID;
            mGame.Opened.Remove("COMMON_PLAYER_INFO");
            mGame.Get<SGViewFacade>().OpenCommonPlayerInfo(peerID, PlayerInfoOpenType.CHAT);
            int info = mGame.WaitEntered("COMMON_PLAYER_INFO");
            BootedGame.StepUntil(() => Commands.Tree().Contains("\"曹操\""), "the player's info");
            Assert.StartsWith("clicked", Commands.Run("click ShieldBtn"));
            // Clicking ShieldBtn closes the info view; the wait ensures it is gone before CHAT is
            // clicked on home.
            mGame.WaitClosed(info);

            int chat = mGame.Click("ChatEntry", "CHAT");
            int shield = mGame.Click("ShieldBtn", "SHIELD");
            // One shielded player out of a limit of 50.
            BootedGame.StepUntil(() => Commands.Tree().Contains("\"Chat shield shield num: 1/50\""), "the shielded player counted");
            Assert.Contains("曹操", Commands.Tree());
            Assert.StartsWith("clicked", Commands.Run("click ItemTemplate/DeleteBtn"));
            // Deleting the row brings the count back to 0, which leaves the shared game with no
            // shields for the other tests.
            BootedGame.StepUntil(() => Commands.Tree().Contains("\"Chat shield shield num: 0/50\""), "the shield removed");
            mGame.CloseBackHome(shield, chat);
        }
    }
}
