/*
 * Drives the shared home game through the mail screens: sending a letter, reading and deleting a
 * received one, taking an award mail, and picking a recent receiver. Peer sessions act as other
 * players on the same server. They receive the local role's mail, which the test checks through
 * MailRemoteService requests, or send mail to it. Results are read from the text of Commands.Tree,
 * from whether views are active, and from the MailService domain objects. Each test opens MAIL
 * from MailEntry and closes its views with CloseBackHome, passing the innermost view first.
 */
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class MailTests
    {
        /// <summary>
        /// Home fixture that the xUnit collection shares, so mailboxes and silver carry over
        /// between tests.
        /// </summary>
        private readonly GameAtHome mGame;

        public MailTests(GameAtHome game)
        {
            mGame = game;
        }

        // WRITE_MAIL sends only with a receiver and content, to a player the server knows: the mail lands in that
        // player's box (another player of the server, made by its own login and create role).
        [Fact]
        public void MailShowsTheBoxAndWriteSendsOnlyWithAReceiverAndContent()
        {
            // Creates the receiver up front so the server knows that player by the time the mail
            // is sent.
            GameServer.Session reader = mGame.Peer("mail-reader", "周瑜");
            int mail = mGame.Click("MailEntry", "MAIL");
            Assert.Contains("\"Mail total mail num: ", Commands.Tree());

            int write = mGame.Click("WriteBtn", "WRITE_MAIL");
            // Forgets any earlier FLOAT, so the WaitEntered below catches the prompt from this
            // empty send.
            mGame.Opened.Remove("FLOAT");
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            mGame.WaitEntered("FLOAT");
            Assert.Contains("\"Mail write name blank prompt\"", Commands.Tree());
            // After the rejected send the write screen must still be open.
            Assert.True(mGame.Views.CheckViewActive(write));

            Commands.Run("type NameInput 无此人");
            Commands.Run("type ContentInput hello");
            Commands.Run("click SendBtn");
            // An unknown name draws a float with the server's message. The test closes it and
            // checks that the write screen stays open.
            mGame.Close(mGame.WaitFloat("没有这个玩家"));
            Assert.True(mGame.Views.CheckViewActive(write));

            Commands.Run("type NameInput 周瑜");
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            BootedGame.StepUntil(() => !mGame.Views.CheckViewActive(write), "WRITE_MAIL closed after sending");
            // Reads the receiver's player box through its own session and looks for a LETTER whose
            // sender is this role and whose content is hello.
            MailBoxDTO box = mGame.Ask(reader, MailRemoteService.P_GetMailList, (int)MailBoxType.PLAYER).GetBody<MailBoxDTO>();
            Assert.Contains(box.mailList, m => m.sendName == GameAtHome.ROLE_NAME && m.content.content == "hello"
                && m.typeID == (int)MailType.LETTER);
            mGame.CloseBackHome(mail);
        }

        // A letter from another player shows unread in the box; its row opens it (read), DeleteBtn deletes it.
        [Fact]
        public void ALetterFromAnotherPlayerIsListedReadAndDeleted()
        {
            GameServer.Session writer = mGame.Peer("mail-writer", "孙权");
            // The peer sends a letter, with a title and content, to this role's name. Result code
            // 0 means the server accepted it.
            Assert.Equal(0, mGame.Ask(writer, MailRemoteService.P_SendMail, GameAtHome.ROLE_NAME, "问候", "江东问安").ResultCode);
            int mail = mGame.Click("MailEntry", "MAIL");
            BootedGame.StepUntil(() => Commands.Tree().Contains("Title [active] \"问候\""), "the letter listed");
            Assert.NotNull(Commands.FindActive("ScrollPanel/MailItem/UnreadIcon"));
            // Keeps the domain Mail object, so its unread flag can still be checked after the row
            // is deleted.
            Mail letter = mGame.Get<MailService>().GetMailBox(MailBoxType.PLAYER).MailStream.Filter(m => m.TextContent.Title == "问候").GetFirst().Value;

            int read = mGame.Click("ScrollPanel/MailItem", "COMMON_MAIL");
            Assert.Contains("\"江东问安\"", Commands.Tree());
            Assert.Contains("SenderName [active] \"孙权\"", Commands.Tree());
            int confirm = mGame.Click("DeleteBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            mGame.WaitClosed(confirm);
            // Confirming the delete closes both the confirm box and the open letter.
            mGame.WaitClosed(read);
            BootedGame.StepUntil(() => !Commands.Tree().Contains("\"问候\""), "the letter gone from the box");
            // The kept letter must have been marked read by opening it.
            Assert.False(letter.IsUnread);
            mGame.CloseBackHome(mail);
        }

        // The welcome award mail the server sends a new role lists on the award tab; its row opens AWARD_MAIL, whose
        // GainBtn takes the appendix: the silver grows by it and the mail shows gained.
        [Fact]
        public void TheWelcomeAwardMailIsOpenedAndTaken()
        {
            var resources = mGame.Get<Assets.Src.SG.M.MResources.ResourcesService>();
            int mail = mGame.Click("MailEntry", "MAIL");
            // Row 3 of the mail tab bar is the award tab.
            Assert.StartsWith("clicked", Commands.Run("click Tabbar(Clone)/TabList/ItemTemplate#3"));
            BootedGame.StepUntil(() => Commands.Tree().Contains("Title [active] \"欢迎主公\""), "the award mail listed");
            // Silver baseline, taken before opening the award mail.
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            int award = mGame.Click("ScrollPanel/MailItem", "AWARD_MAIL");
            // The appendix shows 1000, the same amount the silver must grow by.
            Assert.Contains("RightText [active] \"<color=#FFFFFFFF><color=#FFFFFFFF>1000</color></color>\"", Commands.Tree());
            Assert.StartsWith("clicked", Commands.Run("click GainBtn"));
            BootedGame.StepUntil(() => Commands.Tree().Contains("GainBtnText [active] \"已领取\""), "the appendix taken");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER) == silver + 1000, "the silver gained");
            mGame.CloseBackHome(award, mail);
        }

        // WRITE_MAIL's SelectBtn opens SELECT_MAIL_RECEIVER; a row of its recent tab (players written to) picked and
        // confirmed becomes the mail's receiver.
        [Fact]
        public void AReceiverPickedFromTheRecentOnesIsTheMailsReceiver()
        {
            GameServer.Session recent = mGame.Peer("mail-recent", "鲁肃");
            int mail = mGame.Click("MailEntry", "MAIL");
            int write = mGame.Click("WriteBtn", "WRITE_MAIL");
            Commands.Run("type NameInput 鲁肃");
            Commands.Run("type ContentInput 借荆州");
            Assert.StartsWith("clicked", Commands.Run("click SendBtn"));
            mGame.WaitClosed(write);
            // Refreshes the player box and steps the engine 30 times, so the letter just sent is
            // known before the receiver list opens.
            mGame.Get<MailService>().RequestMailBox(MailBoxType.PLAYER);
            UnityEngine.Engine.Step(30);

            write = mGame.Click("WriteBtn", "WRITE_MAIL");
            int select = mGame.Click("SelectBtn", "SELECT_MAIL_RECEIVER");
            // Row 3 of the selector's tab bar is the recent tab.
            Assert.StartsWith("clicked", Commands.Run("click CommonSelectPlayerPanel/Tabbar/TabList/ItemTemplate#3"));
            BootedGame.StepUntil(() => Commands.Tree().Contains("\"鲁肃\""), "the recent receiver listed");
            Assert.StartsWith("clicked", Commands.Run("click PlayerList/SelectItem#2")); // the latest first
            Assert.StartsWith("clicked", Commands.Run("click CommonSelectPlayerPanel/SelectBtn"));
            mGame.WaitClosed(select);
            // The picked receiver is filled into the NameInput field of WRITE_MAIL.
            BootedGame.StepUntil(() => Commands.FindActive("NameInput").GetComponent<UnityEngine.UI.InputField>().text == "鲁肃", "the receiver picked");
            mGame.CloseBackHome(write, mail);
        }
    }
}
