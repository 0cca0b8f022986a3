/*
 * Drives the equipment-draw panel's lifecycle. DoLoadPanel loads the panel prefab into Container,
 * fills in each box's cost item ID, binds the panel to the shared view data, and registers click
 * and drag handlers. Those handlers pick their target by element name and forward draws, box
 * navigation and selection to the presenter, or change the reward popup state directly. Continue
 * and pause show and hide the loaded panel object, while enter and exit run the container's appear
 * and disappear routines.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using System;
using System.Collections.Generic;
using FF.Worker;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;


namespace Assets.Src.SG.M.MDrawEquip.View
{
    class DrawEquipView : BasicPanelView<DrawEquipPresenter>
    {
        [Inject(false)]
        private DrawEquipViewData mViewData;

        [Inject(false)]
        private DrawEquipService mDrawEquipService;

        [Inject(false)]
        private ItemService mItemService;

        private UnityEngine.GameObject mPanel;

        protected override ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();
            // Waits for the prefab to load into Container through the ghost before the instance is
            // read with AsPrefab.
            yield return ResService.LoadPrefab(
                "drawequip/prefab/drawequippanel",
                "DrawEquipPanel",
                mGhost,
                Container,
                true);

            mPanel = mGhost.AsPrefab();
            // Converts each box's cost goods alias into an item ID through ItemService. This has
            // to happen before BindData below, because DrawEquipBoxPanel copies CostGoodsItemID
            // once at bind time.
            mDrawEquipService.BoxStream.ForEach((i) =>
            {
                mViewData.GetBoxVD(i.Model.BoxType).CostGoodsItemID.Value =
                mItemService.AliasToItemID(i.Model.CostGoodsAlias);
            });
            

            mPanel.GetComponent<DrawEquipPanel>().BindData(mViewData);

            // The free, one-time and nine-time buttons each call DrawEquip with a different
            // OpenTreasureType; only the button name decides which one is used.
            UIEvent.onClick.AddHandler(() =>
                {
                    Presenter.DrawEquip(OpenTreasureType.EQUIP_TREASURE_FREE_OPEN);

                }).Filter((catcher) => { return catcher.ElementName == "FreeBtn"; });

            UIEvent.onClick.AddHandler(() =>
                {
                    Presenter.DrawEquip(OpenTreasureType.EQUIP_TREASURE_SYCEE_OPEN);

                }).Filter((catcher) => { return catcher.ElementName == "DrawOneBtn"; });

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.DrawEquip(OpenTreasureType.EQUIP_TREASURE_MORE_OPEN);

            }).Filter((catcher) => { return catcher.ElementName == "DrawNineBtn"; });

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OpenEquip();

            }).Filter((catcher) => { return catcher.ElementName == "ShowEquipBtn"; });

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.SelectNextBox();

            }).Filter((catcher) => { return catcher.ElementName == "NextBtn"; });


            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.SelectPreBox();

            }).Filter((catcher) => { return catcher.ElementName == "PreBtn"; });

            // QuitBtn always hides the result popup, whatever it is showing.
            UIEvent.onClick.AddHandler(() =>
            {
                mViewData.RewardViewData.Show.Value = false;
                
            }).Filter((catcher) => { return catcher.ElementName == "QuitBtn"; });

            // A click on the popup itself closes it only when it holds at most one award and no
            // effect is playing. For example, after a nine-time draw listing nine awards, the
            // click leaves it open and QuitBtn has to be used.
            UIEvent.onClick.AddHandler(() =>
            {
                if (mViewData.RewardViewData.AwardList.Count <= 1 && !mViewData.ShowingEffect.Value)
                {
                    mViewData.RewardViewData.Show.Value = false;
                }


            }).Filter((catcher) => { return catcher.ElementName == "DrawEquipRewardPanel"; });

            // The clicked box's type comes from the view data that DrawEquipBoxPanel stored on the
            // element, cast to TreasureBoxType.
            UIEvent.onClick.AddHandler<UIVisualElement>((element) =>
            {
                Presenter.SelectBox((TreasureBoxType)element.GetData<DrawEquipBoxViewData>().Type);

            }).Filter((catcher) => { return catcher.ElementName == "DrawEquipItemPanel"; });


            // Plays a UI sound on every drag switch. A left drag selects the previous box, and any
            // other direction selects the next box.
            UIEvent.onDrag2Switch.AddHandler<UIVisualElement, bool>((catcher, left) =>
            {
                Src.SG.System.AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_ENTER_205);


                if (left)
                {
                    Presenter.SelectPreBox();
                }
                else
                {
                    Presenter.SelectNextBox();
                }

          
            });
        }

        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            // Shows the container with AppearType.NONE.
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        /// <summary>
        /// Nothing is released here.
        /// </summary>
        protected override void DoUnloadPanel()
        {

        }
    }
}
