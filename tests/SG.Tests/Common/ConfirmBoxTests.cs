/*
 * Opens the normal confirm box through the game's view facade, steps frames until the view service
 * reports it entered, then clicks each button through the Player's command line and checks that
 * only the matching callback ran and the view closed.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.Worker;
using UnityEngine;
using Xunit;

namespace SG.Tests.Common
{
    /// <summary>
    /// NORMAL_CONFIRM_BOX opened as the game opens it (SGViewFacade -> ViewService -> NormalConfirmBoxView/Presenter)
    /// and its buttons clicked as the Player clicks them.
    /// </summary>
    [Collection("Game")]
    public class ConfirmBoxTests : IClassFixture<BootedGame>
    {
        private static int OpenAndWait(string content, Action sure, Action cancel)
        {
            SGViewFacade facade = SGContext.Ins.GlobalInjector.GetObject<SGViewFacade>();
            ViewService views = SGContext.Ins.GlobalInjector.GetObject<ViewService>();
            int id = facade.OpenNormalConfirmBox(content, sure, cancel);
            Job entered = views.WaitViewState(id, ViewState.ENTRYED).RunAsJob();
            // Fails after 300 frames or 90 seconds; the id is returned so the test can later ask
            // CheckViewActive about this box.
            BootedGame.StepUntil(() => entered.Finished, "NORMAL_CONFIRM_BOX entered", 300);
            return id;
        }

        [Fact]
        public void ConfirmBoxButtonsCallBackWhatTheyWereGiven()
        {
            ViewService views = SGContext.Ins.GlobalInjector.GetObject<ViewService>();
            int sure = 0;
            int cancel = 0;

            int id = OpenAndWait("Leave the legion?", () => sure++, () => cancel++);
            Assert.Contains("\"Leave the legion?\"", Player.Commands.Tree());
            Assert.StartsWith("clicked", Player.Commands.Run("click SureBtn"));
            // Sixty frames give the click's callback and the box's closing time to run before the
            // counters and the view state are read.
            Engine.Step(60);
            Assert.Equal(1, sure);
            Assert.Equal(0, cancel);
            Assert.False(views.CheckViewActive(id));

            id = OpenAndWait("Dismiss the troop?", () => sure++, () => cancel++);
            Assert.StartsWith("clicked", Player.Commands.Run("click CancelBtn"));
            Engine.Step(60);
            Assert.Equal(1, sure);
            Assert.Equal(1, cancel);
            Assert.False(views.CheckViewActive(id));
        }
    }
}
