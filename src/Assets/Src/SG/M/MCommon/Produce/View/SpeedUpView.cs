/*
 * A popup view for speeding up production. It loads the speed-up panel prefab into the container
 * and gives the SpeedUpInfo argument to the presenter. It binds the injected view data to the
 * panel and routes clicks, by element name, to closing, a gold speed-up or buying and using goods.
 * Pause and continue show or hide the panel, while enter and exit play the container's appear and
 * disappear.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Produce.Domain;

namespace Assets.Src.SG.M.MCommon.Produce.View {
    class SpeedUpView : BasicPopView<SpeedUpPresenter> {
        [Inject(false)]
        private SpeedUpViewData mSUVD;

        private GameObject speedUpPanel;

        public SpeedUpView()
        {
        }

        protected override void DoPopContinue()
        {
            // speedUpPanel is assigned only in DoPopLoad, so pause and continue depend on that
            // load having finished.
            speedUpPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            speedUpPanel.SetActive(false);
        }
        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// The handlers are registered after the prefab is loaded and bound.
        /// </summary>
        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();

            yield return ResService.LoadPrefab(
                "common/prefab/produce/speeduppanel",
                "SpeedUpPanel",
                ghost,
                Container
                );

            // The ghost is read only after the LoadPrefab yield has completed.
            speedUpPanel = ghost.AsPrefab();
            // The first argument must be a SpeedUpInfo, or the cast throws.
            Presenter.UpdateInfo((SpeedUpInfo)args[0]);

            speedUpPanel.GetComponent<Visual.SpeedUpPanel>().BindData(mSUVD);

            // 关闭按钮注册
            UIEvent.onClick.AddHandler(() => {
                Close();
            }).Filter((UIVisualElement catcher) => {
                return catcher.ElementName == "CloseBtn";
            });

            UIEvent.onClick.AddHandler(() => {
                Presenter.GoldSpeedUp();
            }).Filter((UIVisualElement catcher) => {
                return catcher.ElementName == "SpeedUpBtn";
            });


            // The item ID comes from the CommonShopGoodsItemViewData bound to the clicked element,
            // and both operation buttons call the same purchase.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data) => {
                Presenter.BuyAndUseGoods((int)catcher.GetData<CommonShopGoodsItemViewData>().ItemID);
            }).Filter((UIVisualElement catcher) => {
                return catcher.ElementName == "OperationBtn";
            });

            UIEvent.onClick.AddHandler((UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data) => {
                Presenter.BuyAndUseGoods((int)catcher.GetData<CommonShopGoodsItemViewData>().ItemID);
            }).Filter((UIVisualElement catcher) => {
                return catcher.ElementName == "Operation1Btn";
            });
        }

        protected override void DoUnload()
        {
            
        }

    }
}
