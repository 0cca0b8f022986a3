/*
 * Draws one building on the world map and keeps it in step with its BuildingViewData. BindData
 * places the object and attaches the data to the image and subgrade click catchers. It then clones
 * the name, cool-down and status panel templates under this object and subscribes each one to
 * observable fields of the data. Every subscription's unbinder is chained into mUnbinder, which
 * UnbindData runs once and clears. A level rise, or the step from BUILDABLE to BUILDED, plays the
 * upgrade animation, which hides itself when a round ends.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using FF;
using FF.Unity;
using FF.Unity.Visula;
using FF.Event;
using FF.Event.Observable;

using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld;

namespace Assets.Src.SG.M.MWorld.Visual
{
    internal class BuildingVisual : UIVisualElement
    {
        [SerializeField] private GameObject image;
        [SerializeField] private GameObject subgrade;
        [SerializeField] private BuildingNamePanel namePanel;
        /// <summary>
        /// This offset and cdPosition and statusPosition are local offsets for the cloned panels,
        /// relative to this building.
        /// </summary>
        [SerializeField] private Vector2 namePosition = new Vector2(10, 90);
        [SerializeField] private ProgressBarPanel cdPBarPanel;
        [SerializeField] private Vector2 cdPosition = new Vector2(0, -40);
        [SerializeField] private BuildingStatusPanel statusPanel;
        [SerializeField] private Vector2 statusPosition = new Vector2(20, 115);
        [SerializeField] private FFUISpriteAnime upgradeAnimation;
        [SerializeField] private Text showInfoText;
        /// <summary>
        /// The live clone of cdPBarPanel, made while an upgrade cool-down runs; the template field
        /// itself is left as it is.
        /// </summary>
        private ProgressBarPanel mCDPBarPanel;
        /// <summary>
        /// Chain of unbind actions gathered in BindData; null before binding and after UnbindData.
        /// </summary>
        private DataBindingExtensions.Unbinder mUnbinder;
        private BuildingViewData mBuildingViewData;

        public void BindData(BuildingViewData vd)
        {
            mBuildingViewData = vd;

            if (upgradeAnimation.IsNotNull())
            {
                upgradeAnimation.gameObject.SetActive(false);

                upgradeAnimation.OnRoundEnd.AddHandler(OnRoundEndHandler);
            }

			gameObject.MoveTo ((Vector3)vd.Position.Value , Space.Self);

            AccessImageEC(o => { o.Data = vd; });
            AccessSubgradeEC(o => { o.Data = vd; });

            // The image and the subgrade are bound to IsShowSubgrade in opposite senses, so the
            // subgrade takes the image's place while the flag is true.
            AccessImage(o => { mUnbinder += o.BindUnActive(vd.IsShowSubgrade); });
            AccessSubgrade(o => { mUnbinder += o.BindActive(vd.IsShowSubgrade); });
            // Translucent buildings are drawn at half alpha through the image's CanvasGroup; all
            // others are fully opaque.
            AccessCG(o => { mUnbinder += o.Bind(vd.Translucence, v => { o.alpha = v ? 0.5f : 1f; }); });

            // The template field is replaced by its clone, so later reads of namePanel reach the
            // live copy; statusPanel is handled the same way below.
            var np = namePanel.Clone().AddGOTo(gameObject).MoveGOTo(namePosition, Space.Self);
            namePanel = np;
            mUnbinder += np.Bind(vd.Name, v => { np.BuildingName = v; });
            // Compares the new level with the one still on the label before overwriting it. For
            // example, a label of 2 and a new value of 3 plays the effect, while a label of 0 and
            // a new value of 1 does not, because v must exceed 1.
            mUnbinder += np.Bind(vd.Level, v => { if (v > np.Level && v > 1) { PlayUpgradeEff(); }; np.Level = v.Value; });
            mUnbinder += np.Bind(vd.IsShowName, v => { np.SetActive(v); });
            mUnbinder += np.Bind(vd.IsShowLevel, v => { np.IsShowLevel = v; });
            // Only the step from BUILDABLE to BUILDED plays the effect; the old state is read from
            // the panel before it is replaced.
            mUnbinder += np.Bind(vd.State, v => { if (np.State == BuildingState.BUILDABLE && v == BuildingState.BUILDED) { PlayUpgradeEff(); }; np.State = v; });
            // Each time the cool-down starts, a new progress bar is cloned and bound. When it
            // ends, the last clone is passed to Back.
            mUnbinder += this.Bind(vd.IsInUpgradeCD, v =>
            {
                if (v)
                {
                    mCDPBarPanel = cdPBarPanel.Clone().AddGOTo(gameObject).MoveGOTo(cdPosition, Space.Self);
                    mCDPBarPanel.BindData(vd.UpgradeCDPBarVD);
                }
                else if (mCDPBarPanel)
                {
                    mCDPBarPanel.gameObject.Back();
                }
            });

            var b = statusPanel.Clone().AddGOTo(gameObject).MoveGOTo(statusPosition, Space.Self);
            statusPanel = b;
            statusPanel.SetData(vd);
            mUnbinder += statusPanel.Bind(vd.ShowStatus, v => { statusPanel.SetActive(v); });
            mUnbinder += statusPanel.Bind(vd.StatusType, v => { statusPanel.IconName = v; });

            // showInfoText is optional; without it, ShowInfo is not displayed.
            if (showInfoText.IsNotNull())
            {
                showInfoText.BindText(vd.ShowInfo);
            }
        }

        /// <summary>
        /// Hides the animation after a round, so each PlayUpgradeEff shows it for one pass.
        /// </summary>
        private void OnRoundEndHandler()
        {
            upgradeAnimation.gameObject.SetActive(false);
        }

        private void PlayUpgradeEff()
        {
            if (upgradeAnimation.IsNotNull())
            {
                upgradeAnimation.SetActive(true);
                upgradeAnimation.Play();
            }
        }

        /// <summary>
        /// Runs every unbinder collected in BindData, then clears the chain so a second call does
        /// nothing.
        /// </summary>
        public void UnbindData()
        {
            if (mUnbinder.IsNotNull())
            {
                mUnbinder.Invoke();
                mUnbinder = null;
            }
        }

        private void AccessImageEC(Action<UIEventCatcher> func)
        {
            func(image.GetUIEventCatcher());
        }

        /// <summary>
        /// The subgrade helpers skip the action when no subgrade is assigned, while the image
        /// helpers expect image to be set.
        /// </summary>
        private void AccessSubgradeEC(Action<UIEventCatcher> func)
        {
            if (subgrade)
            {
                func(subgrade.GetUIEventCatcher());
            }
        }

        private void AccessImage(Action<GameObject> func)
        {
            func(image);
        }

        private void AccessSubgrade(Action<GameObject> func)
        {
            if (subgrade)
            {
                func(subgrade);
            }
        }

        /// <summary>
        /// Expects a CanvasGroup on the image object for the translucence binding.
        /// </summary>
        private void AccessCG(Action<CanvasGroup> func)
        {
            func(image.GetComponent<CanvasGroup>());
        }
    }
}
