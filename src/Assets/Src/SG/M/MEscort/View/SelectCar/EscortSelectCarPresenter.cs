/*
 * Drives the escort car selection view. Activation fills the view data, marks the agency's current
 * car as selected and subscribes to VIP and resource events that rebuild the view data.
 * Deactivation removes those handlers. RefreshCar picks a refresh type and cost, DoRefreshCar gets
 * a new car ID from the server, or locally in self-testing mode, and DoSelectCar then animates the
 * highlight onto that car. Escort needs a selected car before it opens the troop or helper view,
 * and it records the view ID so OnViewUnload can close that view.
 */
namespace Assets.Src.SG.M.MEscort.View.SelectCar
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG;
    using Assets.Src.SG.M.MEscort.Domain;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.M.MPackages;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.M.MResources;
    using Assets.Src.SG.M.MResources.Domain;
    using Assets.Src.SG.M.MVip;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.Server.Service;
    using Assets.Src.SG.System;
    using FF.Common;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;

    internal class EscortSelectCarPresenter : Presenter
    {
        [Inject(false)]
        private EscortService mEscortService;
        [Inject(false)]
        private EscortRemoteService mEscortRS;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private VipService mVipService;
        [Inject(false)]
        private VipEventGroup mVipEG;
        [Inject(false)]
        private ResourcesService mResService;
        [Inject(false)]
        private ResourcesEventGroup mResEG;
        [Inject(false)]
        private PackagesService mPackagesService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private EscortSelectCarViewData mViewData;
        /// <summary>
        /// These hold the IDs of the views opened by Escort. A value of zero means no view was
        /// opened, and OnViewUnload closes only IDs above zero.
        /// </summary>
        private int selectHelpViewID;
        private int troopViewID;

        public EscortSelectCarPresenter()
        {
        }

        /// <summary>
        /// In self-testing mode no request is sent. Otherwise the type goes to the server as an
        /// int, and the job yields until the result arrives. On success it stores the returned car
        /// ID, refreshes the cost text and starts the selection animation as a separate job.
        /// </summary>
        private IEnumerator<Yieldable> DoRefreshCar(CarRefreshType type)
        {
            if (EscortService.SELF_TESTING)
            {
                // Any non-NORMAL type takes the last model; with five models that is index 4.
                // NORMAL replaces it with a random model.
                int itemID = this.mEscortService.CarModelList[this.mEscortService.CarModelList.Count - 1].ItemID;
                if (type == CarRefreshType.NORMAL)
                {
                    itemID = this.mEscortService.GetRandomCarModel().ItemID;
                }
                this.mEscortService.EscortAgency.UpdateCarItemID(itemID);
                this.DoSelectCar().RunAsJob();
            }
            else
            {
                Assets.Src.SG.System.ServerService.ServerResult result = this.mEscortRS.RefreshCar(CommonExtensions.ToInt(type));
                yield return result;
                if (result.Succeed)
                {
                    // The view can close while the request is pending, so nothing is written to
                    // disposed view data.
                    if (this.mViewData.Disposed)
                    {
                        yield break;
                    }
                    this.mEscortService.EscortAgency.UpdateCarItemID(result.Response.GetBody<int>());
                    this.UpdateRefreshCost();
                    this.DoSelectCar().RunAsJob();
                }
            }
        }

        /// <summary>
        /// The animation runs in two passes. The first moves the highlight from the currently
        /// selected entry to the end of the list. The second starts at 0 and stops on the agency's
        /// car. For example, with four cars, entry 1 selected and the new car at index 2, the
        /// highlight visits 1, 2, 3, then 0, 1, 2. If the car ID is not in the model list, IndexOf
        /// gives -1, the second pass is skipped and the last entry stays selected.
        /// </summary>
        private IEnumerator<Yieldable> DoSelectCar()
        {
            Optional<EscortSelectCarItemViewData> op = this.mViewData.CarList.DataList.Stream<EscortSelectCarItemViewData>().Filter(i => (bool) i.Selected).GetFirst();
            // With no selected entry, the first pass starts from index 0.
            int lastIndex = 0;
            if (op.HasValue)
            {
                lastIndex = this.mViewData.CarList.DataList.IndexOf(op.Value);
            }
            int index = lastIndex;
            while (index < this.mViewData.CarList.DataList.Count)
            {
                // The view is checked at each step because every step waits one gap before
                // continuing.
                if (this.mViewData.Disposed)
                {
                    break;
                }
                // Every entry is cleared before one is set, so at most one entry is highlighted at
                // each step.
                this.mViewData.CarList.DataList.Stream<EscortSelectCarItemViewData>().ForEach(delegate (EscortSelectCarItemViewData car) {
                    car.Selected.Value = false;
                });
                this.mViewData.CarList.DataList[index].Selected.Value = true;
                // The gap in seconds comes from the local config entry and is cast to float.
                yield return Jobs.WaitSecond((float) Local.Ins["ESCORT_SELECT_CAR_REFRESH_EFFECT_GAP"], true);
                index++;
            }
            if (this.mViewData.Disposed)
            {
                yield break;
            }
            // This position in CarModelList is used directly as an index into CarList, which
            // UpdateVD fills from CarModelList.
            int agencyCarIndex = this.mEscortService.CarModelList.Stream<EscortCarModel>().Map<int>(model => model.ItemID).ToList<int>().IndexOf(this.mEscortService.EscortAgency.CarItemID);
            int selectIndex = 0;
            while (selectIndex <= agencyCarIndex)
            {
                if (this.mViewData.Disposed)
                {
                    yield break;
                }
                this.mViewData.CarList.DataList.Stream<EscortSelectCarItemViewData>().ForEach(delegate (EscortSelectCarItemViewData car) {
                    car.Selected.Value = false;
                });
                this.mViewData.CarList.DataList[selectIndex].Selected.Value = true;
                yield return Jobs.WaitSecond((float) Local.Ins["ESCORT_SELECT_CAR_REFRESH_EFFECT_GAP"], true);
                selectIndex++;
            }
        }

        /// <summary>
        /// When no entry is selected, a refresh prompt is shown instead. If self is true the troop
        /// view opens; otherwise the helper selection view opens. Outside self-testing the opening
        /// is wrapped in DOActionWithResCost for the escort-times resource and also plays a UI
        /// sound. In self-testing there is neither the cost wrapper nor the sound.
        /// </summary>
        public void Escort(bool self)
        {
            if (EscortService.SELF_TESTING)
            {
                if (this.mViewData.CarList.DataList.Stream<EscortSelectCarItemViewData>().MatchAny(delegate (EscortSelectCarItemViewData i) {
                        return (bool) i.Selected;
                    }))
                {
                    if (self)
                    {
                        this.troopViewID = ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForEscort(), 0);
                    }
                    else
                    {
                        this.selectHelpViewID = ViewFacade.OpenEscortSelectHelp();
                    }
                }
                else
                {
                    ViewFacade.OpenPrompt("ESCORT_SELECT_CAR_REFRESH_PROMPT".GetLan());
                }
            }
            else if (this.mViewData.CarList.DataList.Stream<EscortSelectCarItemViewData>().MatchAny(delegate (EscortSelectCarItemViewData i) {
                    return (bool) i.Selected;
                }))
            {
                this.mResService.DOActionWithResCost(ResourcesType.ESCORT_TIMES, delegate {
                    if (self)
                    {
                        this.troopViewID = ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForEscort(), 0);
                    }
                    else
                    {
                        this.selectHelpViewID = ViewFacade.OpenEscortSelectHelp();
                    }
                    AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_OPENUI_207);
                });
            }
            else
            {
                ViewFacade.OpenPrompt("ESCORT_SELECT_CAR_REFRESH_PROMPT".GetLan());
            }
        }

        /// <summary>
        /// UpdateVD builds the list first so that SelectCar marks the current entries.
        /// </summary>
        public override void OnViewActivated()
        {
            base.OnViewActivated();
            this.UpdateVD();
            this.SelectCar();
            this.mVipEG.onVipChanged.AddHandler(new Handler(this.OnVipChanged), 0, false);
            this.mResEG.onResourcesChanged.AddHandler(new Handler(this.OnResChanged), 0, false);
        }

        public override void OnViewDeactivate()
        {
            // This removes the same handlers that OnViewActivated added, so a hidden view no
            // longer rebuilds on VIP or resource changes.
            base.OnViewDeactivate();
            ((AbstractEvent<VipService, object, object, object, object, object>) this.mVipEG.onVipChanged).RemoveHandler(new Handler(this.OnVipChanged));
            ((AbstractEvent<Resource, long, long, long, object, object>) this.mResEG.onResourcesChanged).RemoveHandler(new Handler(this.OnResChanged));
        }

        public override void OnViewUnload()
        {
            base.OnViewUnload();
            if (this.troopViewID > 0)
            {
                this.ViewService.CloseView(this.troopViewID);
            }
            if (this.selectHelpViewID > 0)
            {
                this.ViewService.CloseView(this.selectHelpViewID);
            }
        }

        private void OnResChanged()
        {
            this.UpdateVD();
        }

        private void OnVipChanged()
        {
            this.UpdateVD();
        }

        /// <summary>
        /// If the current car is already top quality, every refresh is blocked with a prompt. SYCEE
        /// refreshes first show a cost popup for RefreshTopQualityCostNum and run only from its
        /// confirm callback. Without a car, any other type is sent as FREE; with a car, the type is
        /// sent as given.
        /// </summary>
        public void RefreshCar(CarRefreshType type)
        {
            if (this.mEscortService.EscortAgency.HasCar && this.mEscortService.GetCarModel(this.mEscortService.EscortAgency.CarItemID).TopQuality)
            {
                ViewFacade.OpenPrompt("ESCORT_SELECT_CAR_TOP_QUALITY_PROMPT".GetLan());
            }
            else if (type == CarRefreshType.SYCEE)
            {
                ViewFacade.OpenResCostPopUp(ResourcesType.SYCEE, (long) this.mEscortService.EscortAgency.Model.RefreshTopQualityCostNum, delegate {
                    this.DoRefreshCar(type).RunAsJob();
                }, null);
            }
            else if (this.mEscortService.EscortAgency.HasCar)
            {
                this.DoRefreshCar(type).RunAsJob();
            }
            else
            {
                this.DoRefreshCar(CarRefreshType.FREE).RunAsJob();
            }
        }

        private void SelectCar()
        {
            this.mViewData.CarList.DataList.Stream<EscortSelectCarItemViewData>().ForEach(delegate (EscortSelectCarItemViewData i) {
                // An entry is selected only when its item ID, cast to int, equals the agency's car
                // ID.
                i.Selected.Value = ((int) i.ItemID) == this.mEscortService.EscortAgency.CarItemID;
            });
        }

        /// <summary>
        /// With a car, the text shows the green refresh cost number and the name of the item found
        /// by RefreshCostAlias. Without a car it shows the free label, which matches RefreshCar
        /// sending FREE in that case.
        /// </summary>
        private void UpdateRefreshCost()
        {
            if (this.mEscortService.EscortAgency.HasCar)
            {
                ItemModel itemModel = this.mItemService.GetItemModel<ItemModel>(this.mEscortService.EscortAgency.Model.RefreshCostAlias);
                this.mViewData.CostText.Value = FFExtensions.Formatx(CommonExtensions.GetLan("COMMON_COST_RES_TIP_STR"), new object[] { this.mEscortService.EscortAgency.Model.RefreshCostNum.ToString().FormatGreen(), itemModel.Name });
            }
            else
            {
                this.mViewData.CostText.Value = CommonExtensions.GetLan("COMMON_FREE_BTN_TEXT");
            }
        }

        /// <summary>
        /// This rebuilds the cost text, a line with the escort cost resource's name and green
        /// amount, and every car entry. The handlers call it after each VIP or resource change.
        /// </summary>
        private void UpdateVD()
        {
            this.UpdateRefreshCost();
            Resource resource = this.mResService.GetResource(this.mEscortService.EscortAgency.Model.EscortCostResType);
            this.mViewData.ResStr.Value = FFExtensions.Formatx(CommonExtensions.GetLan("COMMON_RES_TIP_STR"), new object[] { resource.Name, resource.Number.ToString().FormatGreen() });
            this.mViewData.CarList.RefreshDataList<EscortCarModel>(this.mEscortService.CarModelList, delegate (EscortSelectCarItemViewData carVD, EscortCarModel model) {
                // Each award is created with the player's current level passed under the "level"
                // key.
                carVD.Update(model, model.Awards.Stream<AwardModel>().Map<Award>((AwardModel i) => this.mItemService.CreateAward(i, model, new Dictionary<string, object> { { "level", this.mPlayerService.Player.Level } })).ToList<Award>());
                // The top-quality button shows only on top-quality cars, and only when the VIP
                // level is at least the agency's RefreshTopQualityVipLevel.
                carVD.ShowTopQualityBtn.Value = model.TopQuality && (this.mVipService.VipLevel >= this.mEscortService.EscortAgency.Model.RefreshTopQualityVipLevel);
            });
        }
    }
}
