/*
 * Drives the panel for robbing one escort car. OnViewEnter fills the shared view data from its
 * arguments. OnViewActivated subscribes to that car's timer and lays out the formation points, and
 * OnViewDeactivate removes the subscriptions. Each timer step rewrites the description, the timer
 * completing closes the panel, and Rob charges a rob-count resource before opening the troop view.
 */
namespace Assets.Src.SG.M.MEscort.View.Rob
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MEscort.Domain;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.M.MPackages;
    using Assets.Src.SG.M.MResources;
    using Assets.Src.SG.M.MResources.Domain;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.Server.Service;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Domain;
    using FF.Event;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System;
    using global::System.Collections.Generic;

    internal class EscortRobPresenter : Presenter
    {
        [Inject(false)]
        private EscortService mEscortService;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private ResourcesService mResService;
        [Inject(false)]
        private EscortRobViewData mViewData;
        [Inject(false)]
        private TimeTriggerEventGroup mTimeTriggerEG;

        public EscortRobPresenter()
        {
        }

        /// <summary>
        /// Opens the troop screen aimed at this car and waits for it to reach LOADED before closing
        /// this panel, so the rob panel stays visible while the troop screen loads.
        /// </summary>
        private IEnumerator<Yieldable> DoRob()
        {
            int viewID = ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForEscortRob(this.mViewData.Model.Value, this.mViewData.EscortID.Value), 0);
            yield return this.ViewService.WaitViewState(viewID, ViewState.LOADED).RunAsJob();
            this.CloseView();
        }

        private void InitFormPos()
        {
            // Each formation point's default position is copied into the point of the formation
            // view data that has the same Index.
            this.mItemService.GetItemModels<FormPointModel>(SGItemType.FORM_POINT, null).Stream<FormPointModel>().ForEach(delegate (FormPointModel i) {
                this.mViewData.FormVD.FormVD.GetPoint(i.Index).PointPos.Value = i.DefPos;
            });
        }

        private void OnComplete()
        {
            this.CloseView();
        }

        private void OnStep(TimeTrigger trigger)
        {
            // The argument order must match the ESCORT_ROB_CAR_DESC text: escorter, legion, model
            // name coloured by quality, remaining time in green, then rob count left.
            // Model.Value.Name is read here, so Model must already be set.
            this.mViewData.Desc.Value = FFExtensions.Formatx(CommonExtensions.GetLan("ESCORT_ROB_CAR_DESC"), new object[] { this.mViewData.EscorterName.Value, this.mViewData.LegionName.Value, this.mViewData.Model.Value.Name.FormatColor(Qualitys.GetColor(this.mViewData.Model.Value.Quality)), CommonExtensions.FormatTimeSpan(trigger.TotalRemain, false, "d", "h", "m", "s").FormatGreen(), this.mViewData.LeftRobTime.Value });
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            // Both filters pass only ESCORT triggers whose data equals this car's EscortID, so
            // timers of other cars neither change the text nor close the panel.
            this.mTimeTriggerEG.onStep.AddHandler(new Handler<TimeTrigger>(this.OnStep), 0, false).Filter(i => (i.Type == TimeTriggerType.ESCORT) && (i.GetData<long>() == this.mViewData.EscortID.Value));
            this.mTimeTriggerEG.onCompleted.AddHandler(new Handler(this.OnComplete), 0, false).Filter(i => (i.Type == TimeTriggerType.ESCORT) && (i.GetData<long>() == this.mViewData.EscortID.Value));
            this.InitFormPos();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            // These are new delegates for the same methods, and C# delegate equality matches them
            // to the ones added in OnViewActivated.
            this.mTimeTriggerEG.onStep.RemoveHandler(new Handler<TimeTrigger>(this.OnStep));
            ((AbstractEvent<TimeTrigger, object, object, object, object, object>) this.mTimeTriggerEG.onCompleted).RemoveHandler(new Handler(this.OnComplete));
        }

        public override void OnViewEnter(object[] args)
        {
            base.OnViewEnter(args);
            // Callers must pass the car, the target troop thumbnail, the legion name and the
            // remaining rob count in this order; the casts throw on any other types.
            EscortCar arg = (EscortCar) args[0];
            OtherTroopThumb thumb = (OtherTroopThumb) args[1];
            string str = (string) args[2];
            int num = (int) args[3];
            this.mViewData.Update(arg);
            Resource resource = this.mResService.GetResource(ResourcesType.ESC_ROB_TIMES);
            this.mViewData.ResDesc.Value = FFExtensions.Formatx(CommonExtensions.GetLan("COMMON_RES_TIP_STR"), new object[] { resource.Name, resource.Number.ToString().FormatGreen() });
            this.mViewData.Update(thumb);
            this.mViewData.LegionName.Value = str;
            this.mViewData.LeftRobTime.Value = num;
        }

        public void Rob()
        {
            // DoRob starts only from inside the callback given to the resource service along with
            // ESC_ROB_TIMES.
            this.mResService.DOActionWithResCost(ResourcesType.ESC_ROB_TIMES, delegate {
                this.DoRob().RunAsJob();
            });
        }
    }
}
