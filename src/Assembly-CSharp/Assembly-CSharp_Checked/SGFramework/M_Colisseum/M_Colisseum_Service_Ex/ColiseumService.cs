/*
 * Keeps the client's coliseum state in step with the server. Requests fetch the coliseum or a new
 * opponent list through the remote service as jobs, fold the result into the shared Coliseum
 * object and then fire OnColiseumChanged. A challenge is gated by the COLISEUM_CHALLENGE_TIMES
 * resource, a lock flag and the battle service's in-battle state, and its outcome is applied only
 * after the battle result screen closes. The cooldown is a TimeTrigger that is registered once and
 * then updated in place. Start must run before any request, because it creates Coliseum.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Enum;
using static Assets.Src.SG.System.ServerService;
using FF.Event;
using FF.Worker;
using FF.IOC.Injection;
using Assets.Src.SG.M.MColiseum.Domain;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MCommon.FuncPrompt;

namespace Assets.Src.SG.M.MColiseum
{
    class ColiseumService : MCommon.Base.BasicService, FuncPromptProvider
    {
        [Inject(false)]
        ColiseumRemoteService mColiseumRS;

        [Inject(false)]
        ColiseumEventGroup mColiseumEG;

        [Inject(false)]
        ResourcesService mResourcesService;

        [Inject(false)]
        BuildingEventGroup mBuildingEG;

        [Inject(false)]
        SGViewFacade ViewFacade;

        [Inject(false)]
        ItemService mItemService;

        [Inject(false)]
        TimeTriggerService mTimeTriggerService;

        [Inject(false)]
        BattleEventGroup mBattleEG;

        [Inject(false)]
        BattleService mBattleService;

        public Coliseum Coliseum
        {
            get;
            private set;
        }

        public long MaxChallengeTime
        {
            get
            {
                // Challenge attempts are tracked as a resource, so the maximum and current counts
                // come from the resources service, not from Coliseum.
                return mResourcesService.GetResource(ResourcesType.COLISEUM_CHALLENGE_TIMES).MaxNumber;
            }
        }

        public long NowChallengeTime
        {
            get
            {
                return mResourcesService.GetResourceNum(ResourcesType.COLISEUM_CHALLENGE_TIMES);
            }
        }

        #region Data
        public void RequestColiseum()
        {
            // Fire-and-forget: results arrive later through OnColiseumChanged, and a failed
            // request changes nothing and fires no event.
            JobCenter.Ins.RunJob(DoRequestColiseum());
        }

        IEnumerator<Yieldable> DoRequestColiseum()
        {
            ServerResult result = mColiseumRS.GetColiseum();
            yield return result;
            if (result.Succeed)
            {
                HandleColiseumDTO(result.Response.GetBody<ColiseumDTO>());
            }
        }

        void HandleColiseumDTO(ColiseumDTO dto)
        {
            // Coliseum and the cooldown are updated before the event fires, so listeners read the
            // new values.
            Coliseum.Update(dto);
            HandleChallengeCD(dto.challengeCD);
            mColiseumEG.OnColiseumChanged.Trigger(this);
        }

        void HandleChallengeCD(TimeTriggerDTO dto)
        {
            // A null cooldown leaves any existing trigger untouched, so a response without
            // challengeCD does not clear a running cooldown.
            if (dto != null)
            {
                if (ChallengeCD == null)
                {
                    // On the first cooldown the trigger is created and registered; later responses
                    // update this same instance, so no second trigger gets registered.
                    ChallengeCD = TimeTrigger.ForTimeTriggerDTO(TimeTriggerType.COLISEUM_CHALLENGE_CD, dto);
                    mTimeTriggerService.AddTimeTrigger(ChallengeCD);
                }
                else
                {
                    ChallengeCD.Update(dto);
                }
            }
        }

        public TimeTrigger ChallengeCD
        {
            get;
            set;
        }

        public bool InCD
        {
            get
            {
                // True only while a trigger exists, is not completed and has time left; a
                // completed trigger counts as not in cooldown whatever its remaining time.
                return ChallengeCD != null && !ChallengeCD.Completed && ChallengeCD.CurrRemain > 0;
            }
        }

        public long CD
        {
            get
            {
                // Returns the remaining time while in cooldown and 0 otherwise, so the result is
                // never negative.
                if (InCD) return ChallengeCD.CurrRemain;
                return 0;
            }
        }

        public void RefreshPlayerList()
        {
            JobCenter.Ins.RunJob(DoRefreshPlayerList());
        }

        IEnumerator<Yieldable> DoRefreshPlayerList()
        {
            ServerResult result = mColiseumRS.RefreshOpponents();
            yield return result;
            if (result.Succeed)
            {
                HandleColiseumOpponentListDTO(result.Response.GetBody<ColiseumOpponentListDTO>());
            }
        }

        void HandleColiseumOpponentListDTO(ColiseumOpponentListDTO dto)
        {
            // Replaces only the opponents; rank, streak and the reward flag stay as they were.
            Coliseum.Update(dto);
            mColiseumEG.OnColiseumChanged.Trigger(this);
        }

        #endregion

        #region Action

        public void ClearCD(long playerID, long targetID)
        {
            // Clears the cooldown on the server and, only if that succeeds, goes on into a normal
            // challenge against the same target.
            DoClearCD(playerID, targetID).RunAsJob();
        }

        IEnumerator<Yieldable> DoClearCD(long playerID, long targetID)
        {
            ServerResult result = mColiseumRS.CleanCD();
            yield return result;

            if (result.Succeed)
            {
                Challenge(playerID, targetID);
            }
        }

        public void Challenge(long playerID, long targetID)
        {
            // Checks the remaining attempts locally before contacting the server; with none left,
            // a localized prompt names the resource instead.
            if (mResourcesService.HasResourceNum(ResourcesType.COLISEUM_CHALLENGE_TIMES))
            {
                DoChallenge(playerID, targetID).RunAsJob();
            }
            else
            {
                ViewFacade.OpenPrompt("ERRORCODE_COST_DEMAND".GetLan().Formatx(mResourcesService.GetResource(ResourcesType.COLISEUM_CHALLENGE_TIMES).Name));
            }
        }

        /// <summary>
        /// Set while DoChallenge waits on the server and the battle result, so a second challenge
        /// cannot start in that time.
        /// </summary>
        bool mChallengeLock;

        IEnumerator<Yieldable> DoChallenge(long playerID, long targetID)
        {
            // A challenge started while another is running, or during a battle, is dropped without
            // any prompt.
            if (mChallengeLock || mBattleService.InBattle) yield break;

            mChallengeLock = true;
            ServerResult result = mColiseumRS.ColiseumBattle(playerID, targetID);
            yield return result;

            if (result.Succeed)
            {
                ColiseumBattleResultDTO dto =
                    result.Response.GetBody<ColiseumBattleResultDTO>();

                bool battleResultClose = false;

                // Registered before the wait, so closing the battle result screen sets the flag
                // that the wait polls.
                mBattleEG.onResultClosed.AddHandler(() =>
                {
                    battleResultClose = true;
                }, 0, true);

                // The cooldown, streak and opponents are applied, and the change event fired, only
                // after the result screen is closed.
                yield return Jobs.Wait(() => { return battleResultClose == true; });

                HandleChallengeCD(dto.challengeCD);
                // Set directly because the battle result carries the streak but not a full
                // ColiseumDTO.
                Coliseum.WinningStreak = dto.winningStreak;
                HandleColiseumOpponentListDTO(dto.opponentList);
            }


            // Reached after both success and failure, so a failed request still releases the lock.
            mChallengeLock = false;
        }
        #endregion

        protected override IEnumerator<Yieldable> Start()
        {
            // Creates the shared Coliseum from the coliseum item model with a fixed item ID; every
            // update method above assumes this has run.
            Coliseum = new Coliseum(mItemService.GetItemModel<ColiseumModel>(1087000000));

            //Building Btn
            mBuildingEG.onEntry.AddHandler(OpenColiseum).Filter(p =>
            {
                // Only entering a building of type COLOSSEO opens the coliseum screen.
                return p.TypeModel.Type == BuildingType.COLOSSEO;
            });
            
            //FuncPrompt
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.COLISEUM_RANK_REWARD);
            yield break;
        }

        void OpenColiseum()
        {
            ViewFacade.OpenColiseum();
        }

        /// <summary>
        /// Removes the building entry handler that Start added.
        /// </summary>
        protected override void Stop()
        {
            //Building Btn
            mBuildingEG.onEntry.RemoveHandler(OpenColiseum);
        }

        public int GetFuncPromptValue(FuncPromptType type)
        {
            if(type == FuncPromptType.COLISEUM_RANK_REWARD)
            {
                // Reports 1 when a rank reward can be claimed, and 0 in every other case or for
                // any other prompt type.
                if (Coliseum.CanGainReward) return 1;
            }

            return 0;
        }
    }
}
