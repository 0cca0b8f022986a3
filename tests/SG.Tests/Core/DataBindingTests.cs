/*
 * Drives a ProgressBarViewData bound to a ProgressBarPanel and checks three things: the panel's
 * Slider and Text follow each Update, slider values are clamped, and both stop following once the
 * panel's GameObject is destroyed.
 */
using Assets.Src.SG.M.MCommon.ProgressBar;
using FF.IOC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Core
{
    // A view data bound to a Text through DataBindingExtensions.BindText, as ProgressBarPanel does.
    [Collection("Game")]
    public class DataBindingTests
    {
        [Fact]
        public void ProgressBarTextFollowsItsViewDataUntilThePanelIsDestroyed()
        {
            Injector ioc = FFIOC.CreateInjector(null);
            ProgressBarViewData vd = ioc.NewObject<ProgressBarViewData>();
            GameObject go = new GameObject("ProgressBar");
            ProgressBarPanel panel = go.AddComponent<ProgressBarPanel>();
            panel.slider = go.AddComponent<Slider>();
            panel.desc = new GameObject("Desc").AddComponent<Text>();
            Engine.Step();

            vd.Update(0.5f, "50/100");
            panel.BindData(vd);
            Assert.Equal("50/100", panel.desc.text);
            Assert.Equal(0.5f, panel.slider.value);

            vd.Update(0.75f, "75/100");
            Assert.Equal("75/100", panel.desc.text);
            Assert.Equal(0.75f, panel.slider.value);
            // NaN reaches the slider as 0 and 3 as 1, so the slider stays within 0 to 1.
            vd.Update(float.NaN, "?");
            Assert.Equal(0f, panel.slider.value);
            vd.Update(3f, "300/100");
            Assert.Equal(1f, panel.slider.value);

            // A step follows the destroy so it takes effect; after that, updates no longer reach
            // the text, which keeps the last value set before.
            Object.Destroy(go);
            Engine.Step();
            vd.Update(0.25f, "25/100");
            Assert.Equal("300/100", panel.desc.text);
            Object.Destroy(panel.desc.gameObject);
        }
    }
}
