/*
 * Drives the general promotion panel over the injected GeneralPromoteViewData, while
 * GeneralPromotePresenter does the work. DoLoadPanel loads the prefab, asks the presenter to fill
 * info for args[0], binds the data to the GeneralPromotePanel component and selects the tab in
 * args[1]. It then registers handlers that pass tab changes and button clicks to the presenter,
 * matching elements by name. Pressing an experience or skill item starts a job that applies the
 * item through the presenter, and releasing it cancels that job. Both press handlers share one job
 * field, so only one such job runs at a time.
 */
using FF.Event.Observable;

using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.Grid;

using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections;
using System.Collections.Generic;

using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralPromoteView : BasicPanelView<GeneralPromotePresenter>
    {
        [Inject(false)]
        private GeneralPromoteViewData mGPVD = null;

        /*Fields*/
        GameObject generalPromotePanel = null;
        /// <summary>
        /// Single slot for the running press job, shared by the ExpGoods and SkillExpGoods
        /// handlers. Each handler cancels and clears it before replacing it.
        /// </summary>
        Job job = null;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return mGPVD.Title;
            }
        }

        protected override void DoContinuePanel()
        {
            generalPromotePanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            generalPromotePanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// args must hold at least two boxed ints: args[0] goes to UpdateInfo and args[1] is the
        /// starting tab. UpdateInfo runs before BindData, and SelectTab runs after it.
        /// </summary>
        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("general/prefab/generalpromotepanel", "GeneralPromotePanel", ghost, Container);
            generalPromotePanel = ghost.AsPrefab();
            Presenter.UpdateInfo((int)args[0]);
            var panel = generalPromotePanel.GetComponent<GeneralPromotePanel>();
            panel.BindData(mGPVD);
            Presenter.SelectTab((int)args[1]);
            // Only tab events from the element named NewTabbarPanel reach SelectTab. Tab events
            // from elements with any other name are ignored by this handler.
            UIEvent.onTabSelected.AddHandler((UIVisualElement catcher, int index) =>
            {
                Presenter.SelectTab(index);
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "NewTabbarPanel";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.BuyQueue();
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "AddQueueBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.StartTrain();
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "StartBtn";
            });
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.EndTrain();
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "EndBtn";
            });

            // Cancelling first ensures a new press never leaves an earlier job running. The new
            // job applies the pressed item's ItemID through DoUseItem.
            UIEvent.onDown.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                if (job.IsNotNull())
                {
                    job.Cancel();
                    job = null;
                }
                job = CommonExtensions.RunAsJob(DoUseItem((int)catcher.GetData<ItemGridViewData>().ItemID));
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "ExpGoods";
            });

            // Releasing the press cancels whatever job is in the shared slot, even one started by
            // a SkillExpGoods press.
            UIEvent.onUp.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                if (job.IsNotNull())
                {
                    job.Cancel();
                    job = null;
                }
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "ExpGoods";
            });

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.UpgradeStar();
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "UpgradeStarBtn";
            });

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.SelectSkill((int)catcher.GetData<AwardGridViewData>().ItemGrid.ItemID);
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "SkillInfoItem";
            });

            // Follows the same press pattern as ExpGoods, but the job runs DoUpgradeSkill. Because
            // the slot is shared, this press also cancels a running item job.
            UIEvent.onDown.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                if (job.IsNotNull())
                {
                    job.Cancel();
                    job = null;
                }
                job = CommonExtensions.RunAsJob(DoUpgradeSkill((int)catcher.GetData<ItemGridViewData>().ItemID));
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "SkillExpGoods";
            });

            UIEvent.onUp.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                if (job.IsNotNull())
                {
                    job.Cancel();
                    job = null;
                }
            }).Filter<UIVisualElement>((catcher) =>
            {
                return catcher.ElementName == "SkillExpGoods";
            });
        }

        protected override void DoUnloadPanel()
        {
        }

        /// <summary>
        /// Calls UseItem once. On a true result the job stays alive for another 0.3 seconds before
        /// finishing; on false it ends at once without yielding.
        /// </summary>
        private IEnumerator<Yieldable> DoUseItem(int itemID)
        {
            bool ret = Presenter.UseItem(itemID);
            if (ret)
            {
                yield return Jobs.WaitSecond(0.3f);
            }
        }

        /// <summary>
        /// Mirrors DoUseItem for UpgradeSkill: one call, then a 0.3 second wait only when the call
        /// returns true.
        /// </summary>
        private IEnumerator<Yieldable> DoUpgradeSkill(int itemID)
        {
            bool ret = Presenter.UpgradeSkill(itemID);
            if (ret)
            {
                yield return Jobs.WaitSecond(0.3f);
            }
        }
    }
}
