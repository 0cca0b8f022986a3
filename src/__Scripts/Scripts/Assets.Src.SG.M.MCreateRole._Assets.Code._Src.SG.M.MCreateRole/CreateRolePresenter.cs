/*
 * Drives role creation. When the view enters, it picks a random starting gender. It generates a
 * valid random name for the selected gender, then validates and submits the chosen name and gender
 * to the server. SelectGender updates the view data, fires ShowGender for the panel animation and
 * starts SetRandomName as a job, and mRandomNaming makes a later name job wait for a running one.
 * On success, the server reply goes to PlayerService and the view closes. On failure, a localized
 * error text is shown if one exists.
 */
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCreateRole{

    using UnityEngine;
    using FF.IOC.Injection;
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.Server.Service;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.System;
    using Assets.Src.SG.Server.Enum;
    using FF.Worker;

    class CreateRolePresenter : Presenter{

        [Inject(false)]
        CreateRoleViewData mViewData;

        [Inject(false)]
        PlayerRemoteService mPlayerRS;

        [Inject(false)]
        PlayerService mPlayerService;

        /// <summary>
        /// True while a SetRandomName job is generating; a later job waits until it clears before
        /// starting its own loop.
        /// </summary>
        bool mRandomNaming = false;

        public void SelectGender(Gender gender){
            mViewData.SelectGender.Value = gender;
            mViewData.ShowGender.Trigger(gender);

            SetRandomName().RunAsJob();
        }

        public IEnumerator<Yieldable> SetRandomName(){
            // Gender is read before any wait, so a queued job uses the gender selected when it
            // started, even if the selection changes meanwhile.
            Gender gender = mViewData.SelectGender.Value;

            if(mRandomNaming)
                yield return Jobs.Wait(()=>!mRandomNaming);
            mRandomNaming = true;

            string name = string.Empty;
            int maxNameLength = Local.Ins["CREATE_ROLE_VIEW_MAX_NAME_LENGTH"];

            // Candidate generation runs between Transfer to the ASSISTANT worker and TransferEnd,
            // and the name is written to view data only after TransferEnd.
            yield return Jobs.Transfer("ASSISTANT");
            while(true){
                name = NameUtil.GetRandomName(gender);
                // A candidate is kept only if it has no shield word and fits the same maximum
                // length that CreateRole checks later.
                if(!ShieldWordUtil.ContainShieldWord(name) && name.Length <= maxNameLength)
                    break;
                // Yields between rejected candidates, so repeated retries are spread across steps.
                yield return null;
            }
            yield return Jobs.TransferEnd();

            mViewData.Name.Value = name;
            mRandomNaming = false;
        }

        public void CreateRole(){
            if(mViewData.Name.Value.IsBlank())
                ViewFacade.OpenFloat(CommonExtensions.GetLan("CREATE_ROLE_VIEW_EMPTY_NAME_PROMPT"));
            else if(mViewData.Name.Value.Length > Local.Ins["CREATE_ROLE_VIEW_MAX_NAME_LENGTH"])
                ViewFacade.OpenFloat(CommonExtensions.GetLan("CREATE_ROLE_VIEW_MAX_NAME_PROMPT"));
            else if(ShieldWordUtil.ContainShieldWord(mViewData.Name))
                ViewFacade.OpenFloat(CommonExtensions.GetLan("COMMON_CONTAIN_SHIELD_WORD_PROMPT"));
            else
                DoCreateRole().RunAsJob();
        }

        /// <summary>
        /// Sends the name and the gender as an int through PlayerRemoteService, waits for the
        /// result, and then tests it as a boolean for success.
        /// </summary>
        IEnumerator<Yieldable> DoCreateRole(){
            var createResult = mPlayerRS.Rename(mViewData.Name, mViewData.SelectGender.Value.ToInt());
            yield return createResult;
            if(createResult){
                mPlayerService.HandlePlayerRenameDTO(createResult.Response.GetBody<PlayerRenameDTO>());

                this.Warn("改名成功 -->> {0}", createResult.Response.Body);
            }
            else{
                string promptStr = string.Empty;
                // The error text key is ERRORCODE_ followed by the result code, so code 5 looks up
                // ERRORCODE_5. A code with no entry shows no prompt.
                if(Local.Ins.Values.Has("ERRORCODE_" + createResult.ResultCode))
                    promptStr = Local.Ins["ERRORCODE_" + createResult.ResultCode];

                if(promptStr.IsNotBlank())
                    ViewFacade.OpenFloat(promptStr);
                // On failure the view stays open, so the player can change the name and retry.
                yield break;
            }

            CloseView();
        }

        public override void OnViewEntered(object[] args){
            base.OnViewEntered(args);

            // Next(0, 10) returns 0 to 9. Values 0 to 5 pick MALE, so male comes up 6 times in 10
            // and female 4 times in 10.
            SelectGender((new global::System.Random().Next(0, 10) <= 5 ? Gender.MALE : Gender.FEMALE));
        }
    }
}
