/*
 * Presenter for the coliseum panel, which has two tabs: tab 0 shows the opponent list and tab 1
 * edits the arena formation. Formation edits act on cloneForm, which is taken from the arena
 * form's Clone() in OnViewLoad and again whenever tab 1 is selected. Changes from the coliseum,
 * resource and troop event groups are routed into UpdateVD, UpdatePoint and UpdateChallengeTime,
 * and these push text and state into the injected ColiseumViewData. Handlers are added in
 * OnViewLoaded and OnViewActivated and removed in the matching OnViewUnload and OnViewDeactivate.
 */
using System;
using FF.IOC.Injection;
using Assets.Src.SG.M.MColiseum.Domain;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MColiseum.View
{
    class ColiseumPresenter : M.MTroop.View.BasicEmbattlePresenter
    {
        #region Injections

        [Inject(false)]
        ColiseumViewData mViewData;

        [Inject(false)]
        ColiseumService mColiseumService;

        [Inject(false)]
        ColiseumEventGroup mColiseumEG;

        [Inject(false)]
        M.MResources.ResourcesEventGroup mResourceEG;

        [Inject(false)]
        M.MResources.ResourcesService mResourcesService;

        [Inject(false)]
        M.MPlayer.PlayerService mPlayerService;

        [Inject(false)]
        M.MForm.FormService mFormService;

        [Inject(false)]
        M.MProduction.TroopEventGroup mTroopEG;
        
        [Inject(false)]
        Src.SG.System.TimeTriggerEventGroup mTimeTriggerEG;
        
        [Inject(false)]
        Src.SG.M.MTroop.TroopService mTroopService;

        #endregion

        /// <summary>
        /// Created on the first load and reused after that. UpdateVD reads its TroopsJob, so
        /// OnViewLoad must set it before any UpdateVD call.
        /// </summary>
        private TroopTarget formTarget;
        private Form cloneForm;

        #region Tabbar Control

        /// <summary>
        /// Selecting tab 0 asks the service for a fresh player list. Selecting tab 1 takes
        /// cloneForm again from the arena form, which replaces the earlier clone and any edits on
        /// it, and then redraws.
        /// </summary>
        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);

            if (index == 0)
            {
                RefreshPlayerList();
            }
            else if (index == 1)
            {
                cloneForm = mFormService.GetForm(FormType.ARENA).Clone();
                UpdateVD();
            }
        }

        #endregion

        public void RefreshPlayerList()
        {
            mColiseumService.RefreshPlayerList();
        }

        /// <summary>
        /// The checks run in order. An empty arena form switches to the formation tab and shows a
        /// tip. An active cooldown opens a confirm box that offers to clear it. Only when neither
        /// applies is the challenge sent. The number shown is CD divided by 1000 and then by 60,
        /// rounded up: for example, a CD of 90000 gives 1.5 and displays as 2.
        /// </summary>
        public void Challenge(long playerID,long targetID)
        {
            if (mFormService.GetForm(FormType.ARENA).IsEmpty())
            {
                SelectTab(1);
                ViewFacade.OpenPrompt("COLISEUM_VIEW_TROOP_EMPTY_TIP".GetLan());
            }
            else if (mColiseumService.InCD)
            {
                ViewFacade.OpenNormalConfirmBox(
                    "COLISEUM_VIEW_CHALLENGE_IN_CD_PROMPT_TEXT".GetLan().Formatx(
                        UnityEngine.Mathf.Ceil(((float)mColiseumService.CD/1000/60))),
                    ()=> mColiseumService.ClearCD(playerID,targetID),
                    null, true, ConfirmBoxNotPromptType.EMPTY);
            }
            else
            {
                mColiseumService.Challenge(playerID, targetID);    
            }
            
        }

        public void BuyChallengeTime()
        {
            // Buys a single unit of the challenge-times resource; OnResChanged refreshes the
            // displayed count when resources change.
            mResourcesService.BuyResource(ResourcesType.COLISEUM_CHALLENGE_TIMES, 1);
        }

        /// <summary>
        /// The base embattle presenter works through these three members, so its formation
        /// operations act on cloneForm and formTarget.
        /// </summary>
        protected override Form CurrForm
        {
            get { return cloneForm; }
        }

        protected override M.MTroop.View.TroopFormViewData CurrTroopFormVD
        {
            get { return mViewData.TroopSetVD.TroopForm; }
        }

        protected override TroopTarget CurrTroopTarget
        {
            get { return formTarget; }
        }

        /// <summary>
        /// Full redraw of coliseum info and the player list, the troop set, fighters, points,
        /// challenge time and the unrepaired text. The max-power button is shown only when
        /// TroopSetVD reports a coliseum form.
        /// </summary>
        private void UpdateVD()
        {
            mViewData.Update(mColiseumService.Coliseum, mPlayerService.Player.PlayerID);

            mViewData.Update(formTarget, CurrForm, mFormService.Points);
            UpdateFigtherInfo(CurrForm);
            UpdatePoint();
            UpdateChallengeTime();
            mViewData.TroopSetVD.ShowMaxPowerBtn.Value = mViewData.TroopSetVD.IsColiseumForm;
            
            mViewData.TroopSetVD.TroopForm.UnRepairDesc.Value = "TROOP_UN_REPAIR_DESC".GetLan().Formatx(mTroopService.GetUnRepairPercentDesc(formTarget.TroopsJob));
        }

        private void UpdatePoint()
        {
            mViewData.Point.Value = "COLISEUM_VIEW_POINT_TEXT".GetLan().Formatx(mResourcesService.GetResourceNum(ResourcesType.COLISEUM_SCORE));
        }


        /// <summary>
        /// Any fighter already at the same index is removed first, so AddFighter replaces it
        /// instead of placing two fighters at one point.
        /// </summary>
        private void OnSoldierSelectEndHandler(FormFighter fighter)
        {
            if (CurrForm.HasFighter(fighter.Index))
            {
                CurrForm.RemoveFighter(fighter);
            }
            CurrForm.AddFighter(fighter);

            UpdateVD();
        }

        private void OnOutFormPointHandler(FormFighter fighter)
        {
            CurrForm.RemoveFighter(fighter.Index);

            UpdateVD();
        }

        public override void SetMaxPowerForm()
        {
            base.SetMaxPowerForm();
            UpdateVD();
        }

        public override void SetMaxDeadWeightForm()
        {
            base.SetMaxDeadWeightForm();
            UpdateVD();
        }

        /// <summary>
        /// Copies each form point's AtkPos into PointPos on the view-data point with the same
        /// Index.
        /// </summary>
        public override void OnViewInit(object[] args)
        {
            base.OnViewInit(args);

            foreach (var formPoint in mFormService.Points)
            {
                mViewData.TroopSetVD.TroopForm.Form.GetPoint(formPoint.Index).PointPos.Value = formPoint.AtkPos;
            }
        }

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);

            if (formTarget.IsNull())
            {
                formTarget = TroopTarget.CreateTroopTargetForColiseum("COLISEUM_VIEW_TROOP_TARGET_NAME".GetLan());
            }
            cloneForm = mFormService.GetForm(FormType.ARENA).Clone();
        }

        /// <summary>
        /// Always opens on the list tab and then requests coliseum data; OnColiseumChanged redraws
        /// when the coliseum changes.
        /// </summary>
        public override void OnViewEnter(object[] args)
        {
            base.OnViewEnter(args);

            SelectTab(0);

            RequestColiseum();
        }

        private void RequestColiseum()
        {
            mColiseumService.RequestColiseum();
        }
        
        private void UpdateChallengeTime()
        {
            mViewData.ChallengeTime.Value = "COLISEUM_VIEW_CHALLENGE_TIME".GetLan().Formatx(mColiseumService.NowChallengeTime, mColiseumService.MaxChallengeTime);
        }

        private void OnColiseumChanged()
        {
            UpdateVD();
        }

        private void OnResChanged()
        {
            UpdatePoint();
            UpdateChallengeTime();
        }
        
        /// <summary>
        /// After a successful embattle, the point positions are reset from the service's points and
        /// the view returns to the list tab, which also refreshes the list.
        /// </summary>
        private void OnEmbattledSuccHandler()
        {
            CurrTroopFormVD.Form.ResetPosIndexs(mFormService.Points);

            SelectTab(0);
        }
        
        /// <summary>
        /// The timer handlers are attached from load until unload, so they stay attached across
        /// deactivate and activate cycles, unlike the handlers added in OnViewActivated.
        /// </summary>
        public override void OnViewLoaded(object[] args)
        {
            base.OnViewLoaded(args);
            
            mTimeTriggerEG.onStep.AddHandler(OnCDStep);
            mTimeTriggerEG.onCompleted.AddHandler(OnCDComplete);
        }
        
        public override void OnViewActivated()
        {
            base.OnViewActivated();

            mColiseumEG.OnColiseumChanged.AddHandler(OnColiseumChanged);
            
            mResourceEG.onResourcesChanged.AddHandler(OnResChanged);

            mTroopEG.onSoldierSelectEnd.AddHandler(OnSoldierSelectEndHandler);
            mTroopEG.onOutFormPoint.AddHandler(OnOutFormPointHandler);
            mTroopEG.onEmbattledSucc.AddHandler(OnEmbattledSuccHandler);
            
            
            UpdateVD();

            // The CD text starts empty and is filled in by the next OnCDStep tick.
            mViewData.CDTime.Value = string.Empty;
        }
        
        /// <summary>
        /// Triggers arrive from a shared event group, so only the service's ChallengeCD is handled.
        /// The text is cleared first and set again only while InCD holds, which leaves it empty
        /// once the cooldown ends.
        /// </summary>
        private void OnCDStep(System.Domain.TimeTrigger trigger)
        {
            if (trigger == mColiseumService.ChallengeCD)
            {
                mViewData.CDTime.Value = string.Empty;
                if (mColiseumService.InCD)
                {
                    mViewData.CDTime.Value = mColiseumService.CD.FormatTimeSpan(false, "d", "h", "m", "s").IncludeInBracket().FormatRed();
                }
            }
        }
        
        private void OnCDComplete(System.Domain.TimeTrigger trigger)
        {
            if (trigger == mColiseumService.ChallengeCD)
            {
                mViewData.CDTime.Value = string.Empty;
            }
        }


        /// <summary>
        /// With an empty arena form, this overrides the list tab chosen in OnViewEnter and sends
        /// the player to the formation tab with the same tip that Challenge uses.
        /// </summary>
        public override void OnViewEntered(object[] args)
        {
            base.OnViewEntered(args);

            if (mFormService.GetForm(FormType.ARENA).IsEmpty())
            {
                SelectTab(1);
                ViewFacade.OpenPrompt("COLISEUM_VIEW_TROOP_EMPTY_TIP".GetLan());
            }
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();

            mColiseumEG.OnColiseumChanged.RemoveHandler(OnColiseumChanged);

            mResourceEG.onResourcesChanged.RemoveHandler(OnResChanged);

            mTroopEG.onSoldierSelectEnd.RemoveHandler(OnSoldierSelectEndHandler);
            mTroopEG.onOutFormPoint.RemoveHandler(OnOutFormPointHandler);
            mTroopEG.onEmbattledSucc.RemoveHandler(OnEmbattledSuccHandler);
        }
        
        public override void OnViewUnload()
        {
            base.OnViewUnload();
            mTimeTriggerEG.onStep.RemoveHandler(OnCDStep);
            mTimeTriggerEG.onCompleted.RemoveHandler(OnCDComplete);
        }
    }
}
