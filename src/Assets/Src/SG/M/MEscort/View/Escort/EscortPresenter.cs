/*
 * Keeps the escort panel's view data in step with EscortService and handles the panel's button
 * actions. OnViewEntered subscribes to escort-changed events and to step and completion events of
 * ESCORT time triggers, then requests agency data. OnViewExit removes those handlers.
 * OnViewActivated starts a once-per-second job that refreshes the gain list and rebuilds the car
 * list, and OnViewDeactivate cancels that job. In the car list, every other car comes first,
 * sorted by PosY from highest to lowest, and the player's own car, if there is one, is added last.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Common;
using FF.Common.Stream;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MEscort.View.Escort
{
    internal class EscortPresenter : Presenter
    {
        [Inject]
        EscortViewData mViewData;

        [Inject]
        EscortService mEscortService;

        [Inject]
        EscortRemoteService mEscortRS;

        [Inject]
        EscortEventGroup mEscortEG;

        [Inject]
        TimeTriggerEventGroup mTimeTriggerEG;

        [Inject]
        ItemService mItemService;

        [Inject]
        ResourcesService mResService;

        [Inject]
        FormService mFormService;

        /// <summary>
        /// Holds jobs started while the view is active, so that ClearJobList can cancel them on
        /// deactivation and the per-second loop does not keep running after that.
        /// </summary>
        IList<FF.Worker.Job> jobList = new List<FF.Worker.Job>();

        /// <summary>
        /// Set while a GetEscort request is pending, so repeated clicks do not start overlapping
        /// requests. The callback clears it whether the request succeeded or failed.
        /// </summary>
        bool openingRob;

        public EscortPresenter()
            : base()
        {
        }

        /// <summary>
        /// The self-car timer is updated at once, but the car list is refreshed as a job because
        /// RefreshDataListAsync has to be yielded on.
        /// </summary>
        private void UpdateVD()
        {
            UpdateSelfCar();
            DoUpdateCarList().RunAsJob();
        }

        IEnumerator<Yieldable> DoUpdateCarList()
        {
            // The filter drops the self car so that it appears only once. The comparator b.PosY -
            // a.PosY sorts in descending order: cars with PosY 10, 40 and 25 become 40, 25, 10,
            // and the self car is then appended after them.
            IList<EscortCar> carList = mEscortService.CarStream.Filter(i => !mEscortService.HasSelfCar || i.EscortID != mEscortService.SelfCar.EscortID).Sort((a, b) => b.PosY - a.PosY).ToList();
            if (mEscortService.HasSelfCar)
            {
                carList.Add(mEscortService.SelfCar);
            }

            yield return mViewData.CarList.RefreshDataListAsync(carList, (carVD, car) => 
            {
                carVD.Update(car, mEscortService.SelfCar);
                // The selected visual index is the position of the car's model in CarModelList.
                carVD.CarIndexVD.Select(mEscortService.CarModelList.IndexOf(mEscortService.GetCarModel(car.ItemID)));
            });
        }

        /// <summary>
        /// Fills CarList one car every three frames. It stops once the list holds min(cars in the
        /// stream, MaxCarNum) entries, or when the view data is disposed. Each pass takes the first
        /// streamed car whose EscortID is not yet shown.
        /// </summary>
        IEnumerator<Yieldable> CheckAddOrUpdateNewCar()
        {
            while(!mViewData.Disposed && mViewData.CarList.DataList.Count < global::System.Math.Min(mEscortService.CarStream.ToList().Count, mEscortService.MaxCarNum))
            {
                Optional<EscortCar> car = mEscortService.CarStream.Filter(i => { return mViewData.CarList.DataList.Stream().MatchNone(d => d.EscortID == i.EscortID); }).GetFirst();
                if(car.HasValue)
                {
                    // A finished row is reused for the new car, and a new row is added only when
                    // no finished row exists.
                    Optional<EscortCarViewData> cd = mViewData.CarList.DataList.Stream().Filter(i => { return i.Finished; }).GetFirst();
                    int carIndex = mEscortService.CarModelList.IndexOf(mEscortService.GetCarModel(car.Value.ItemID));
                    if(cd.HasValue)
                    {
                        cd.Value.Update(car.Value, mEscortService.SelfCar);
                        cd.Value.CarIndexVD.Select(carIndex);
                    }
                    else
                    {
                        mViewData.AddNewCar(car.Value, mEscortService.SelfCar, carIndex);
                    }
                }
                yield return Jobs.WaitFrames(3);
            }
        }


        void OnEscortChanged()
        {
            UpdateVD();
        }

        public void OpenEscortSelectCar()
        {
            // While the own car's trigger has not completed, a prompt is shown instead of the car
            // selection view.
            if (mEscortService.HasSelfCar && !mEscortService.SelfCar.TimeTriggerInfo.Completed)
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("ESCORT_VIEW_ESCORTING_CAR_PROMPT"));
            }
            else
            {
                ViewFacade.OpenEscortSelectCar();
            }
        }

        public void OpenEscortRob(EscortCarViewData carVD)
        {
            // Clicks on the own car, on finished cars, or made while a request is pending are
            // ignored.
            if(!carVD.IsMyselfCar && !carVD.Finished && !openingRob)
            {
                openingRob = true;
                // The id is captured before the asynchronous call, so the callback works with the
                // car that was clicked.
                long escortID = carVD.EscortID;
                mEscortRS.GetEscort(escortID).SetCallback(result =>
                {
                    if(result.Succeed)
                    {
                        // The view may have been disposed, or the car removed from the service,
                        // while the request was pending. In either case nothing opens.
                        if(!mViewData.Disposed && mEscortService.HasCar(escortID))
                        {
                            EscortCar car = mEscortService.GetCar(escortID);
                            EscortDTO escort = result.Response.GetBody<EscortDTO>();
                            // The last argument is the number of robberies left: for example, a
                            // model MaxRobNum of 3 minus robTimes of 1 gives 2.
                            ViewFacade.OpenEscortRob(car, mFormService.CreateOtherTroopThumb(escort.troops), new Assets.Src.SG.M.MCommon.Report.Domain.Legion.ReportLegionInfo(escort.legionInfo).LegionName, car.Model.MaxRobNum - escort.robTimes);
                        }
                    }
                    else
                    {
                        // When the request fails, the car is dropped from the service and the list
                        // is rebuilt without it.
                        mEscortService.RemoveCar(escortID);
                        UpdateVD();
                    }

                    openingRob = false;
                });
            }
        }

        public void SpeedUp()
        {
            if(mEscortService.HasSelfCar)
            {
                // The confirmation text shows the remaining time in minutes and the sycee resource
                // name. The speed-up is requested only when the player confirms.
                ViewFacade.OpenNormalConfirmBox(CommonExtensions.GetLan("COMMON_RESOURCE_COST_TIP").Formatx(CommonExtensions.GetMinuteNum(mEscortService.SelfCar.TimeTriggerInfo.TotalRemain), mResService.GetResource(ResourcesType.SYCEE).Name), 
                    () => 
                    {
                        mEscortService.SpeedUp();
                    });
            }
        }

        public void OpenGain(EscortGainViewData gainVD)
        {
            EscortGainModel gainModel = mItemService.GetItemModel<EscortGainModel>((int)gainVD.ItemID);
            // Only gains whose model is buyable open the record view.
            if(gainModel.CanBuy)
            {
                ViewFacade.OpenEscortGainRecord((int)gainVD.ItemID);
            }
        }

        public void Refresh()
        {
            mEscortService.RequestEscortAgency();
        }

        void UpdateSelfCar()
        {
            // The timer is hidden when there is no self car. Its text is written only when a self
            // car exists, so the old text stays while it is hidden.
            mViewData.ShowSelfCarTime.Value = mEscortService.HasSelfCar;
            if (mEscortService.HasSelfCar)
            {
                mViewData.SelfCarTime.Value = CommonExtensions.FormatTimeSpan(mEscortService.SelfCar.TimeTriggerInfo.TotalRemain, false, "d", "h", "m", "s");
            }
        }

        void OnTimeTriggerStep(TimeTrigger trigger)
        {
            // Step events have already been filtered to ESCORT triggers in OnViewEntered, so only
            // the own car's trigger needs checking here.
            if(CheckIsMyselfCarTimeTrigger(trigger))
            {
                UpdateSelfCar();
            }
        }

        void OnTimeTriggerCompleted(TimeTrigger trigger)
        {
            // The trigger's data is an escort id. The matching row is marked finished, which lets
            // OpenEscortRob ignore it and CheckAddOrUpdateNewCar reuse it.
            Optional<EscortCarViewData> carVD = mViewData.CarList.DataList.Stream().Filter(i=> i.EscortID == trigger.GetData<long>()).GetFirst();
            if(carVD.HasValue)
            {
                carVD.Value.Finished.Value = true;
            }

            if(CheckIsMyselfCarTimeTrigger(trigger))
            {
                mViewData.ShowSelfCarTime.Value = false;
            }
        }

        bool CheckIsMyselfCarTimeTrigger(TimeTrigger trigger)
        {
            // This is true only when a self car exists and its EscortID equals the trigger's data.
            if (mEscortService.HasSelfCar && trigger.GetData<long>() == mEscortService.SelfCar.EscortID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loops until ClearJobList cancels the job, rebuilding the gain rows from the agency's
        /// GainStream once per second.
        /// </summary>
        IEnumerator<Yieldable> SecondCountDown()
        {
            while(true)
            {
                mViewData.GainList.RefreshDataList(mEscortService.EscortAgency.GainStream.ToList(), (gainVD, gain) =>
                {
                    gainVD.ItemID.Value = gain.ItemID;
                    // A gain is shown while it still has time remaining and is not completed, or
                    // at all times if its model is Resident. A resident gain with 0 time left is
                    // still shown, with the not-in-effect text below.
                    gainVD.Show.Value = (gain.Trigger.TotalRemain > 0 && !gain.Trigger.Completed) || gain.Model.Resident;
                    gainVD.Icon.Value = gain.ItemID.ToString();
                    if(gain.Trigger.Completed || gain.Trigger.TotalRemain <= 0)
                    {
                        gainVD.Time.Value = CommonExtensions.GetLan("ESCORT_VIEW_GAIN_NOT_EFFECT_DESC");
                    }
                    else
                    {
                        gainVD.Time.Value = CommonExtensions.FormatTimeSpan(gain.Trigger.TotalRemain, false, "d", "h", "m", "s");
                    }
                });

                yield return Jobs.WaitSecond();
            }
        }

        public override void OnViewEntered(object[] args)
        {
            base.OnViewEntered(args);
            mEscortEG.OnEscortChanged.AddHandler(OnEscortChanged);
            // Filter limits both handlers to ESCORT triggers.
            mTimeTriggerEG.onStep.AddHandler(OnTimeTriggerStep).Filter(i => i.Type == TimeTriggerType.ESCORT);
            mTimeTriggerEG.onCompleted.AddHandler(OnTimeTriggerCompleted).Filter(i => i.Type == TimeTriggerType.ESCORT);
            mEscortService.RequestEscortAgency();
        }

        public override void OnViewExit()
        {
            base.OnViewExit();
            mEscortEG.OnEscortChanged.RemoveHandler(OnEscortChanged);
            mTimeTriggerEG.onStep.RemoveHandler(OnTimeTriggerStep);
            mTimeTriggerEG.onCompleted.RemoveHandler(OnTimeTriggerCompleted);
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            // The job is tracked so that OnViewDeactivate can cancel it.
            jobList.Add(SecondCountDown().RunAsJob());
            UpdateVD();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();
            ClearJobList();
        }

        void ClearJobList()
        {
            // Each job is cancelled before the list is cleared.
            jobList.Stream().ForEach(i=> 
            {
                i.Cancel();
                i = null;
            });
            jobList.Clear();
        }
    }
}
