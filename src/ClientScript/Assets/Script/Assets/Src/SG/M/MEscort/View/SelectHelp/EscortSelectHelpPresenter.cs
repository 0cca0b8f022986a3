/*
 * Manages the escort helper picker. The presenter fetches helpers page by page, skips the local
 * player, keeps them in a set keyed by ID and mirrors them into per-helper view data that carries
 * a Selected flag. Each view activation clears the set and reloads, while GetMoreHelper adds
 * another page without clearing. After a load the first entry is selected when none is, and
 * SelectHelper keeps at most one selected. SelectHelp then sends the chosen ID, or shows a prompt
 * when nothing is selected.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.PlayerInfo;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Common;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using System;

namespace Assets.Src.SG.M.MEscort.View.SelectHelp
{

    class EscortHelperViewData : BasicPlayerViewData
    {
        protected override void Init()
        {
            base.Init();
            // Starts unselected; RequestData and SelectHelper are what set it to true.
            this.Selected = NewVal<bool>(false);
        }

        public ObsVal<bool> Selected { get; private set; }
    }

    class EscortSelectHelpViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            base.Init();
            this.Title.Value = CommonExtensions.GetLan("ESCORT_SELECT_HELP_BTN");
            this.HelperList = NewData<ListViewData<EscortHelperViewData>>();
        }

        public ListViewData<EscortHelperViewData> HelperList {get; private set;}
    }

    class EscortSelectHelpPresenter : Presenter
    {
        [Inject(false)]
        EscortSelectHelpViewData mViewData;
        [Inject(false)]
        EscortRemoteService mEscortRS;
        [Inject(false)]
        EscortService mEscortService;
        [Inject(false)]
        MForm.FormService mFormService;
        [Inject(false)]
        MPlayer.PlayerService mPlayerService;

        /// <summary>
        /// Accumulates helpers across pages. Its Count is sent with the next request, so it must be
        /// cleared before a fresh load.
        /// </summary>
        DataSet<long, EscortHelper> helperSet = new DataSet<long, EscortHelper>();

        private IEnumerator<Yieldable> RequestData()
        {
            // In self-testing mode, helpers come from a locally built DTO instead of the remote
            // service. They then go through the same filtering, list refresh and default
            // selection.
            if (EscortService.SELF_TESTING)
            {
                mEscortService.GetEscortHelperListDTO(mEscortService.EscortAgency.Model.HelperPageSize).escortHelpers
                    .Stream()
                    .Filter((i)=>
                    {
                        return !mPlayerService.IsMyself(i.playerID);
                    })
                    .ForEach((i) =>
                        {
                            EscortHelper helper = new EscortHelper(i);
                            helper.SetTroop(mFormService.CreateOtherTroopThumb(i.troops));
                            helperSet.AddData(helper);
                        });

                yield return mViewData.HelperList.RefreshDataListAsync<EscortHelper>(helperSet.Stream.ToList(), (helperVD, helper) =>
                {
                    helperVD.Update(helper);
                    helperVD.PowerStr.Value = CommonExtensions.GetLan("ESCORT_SELECT_HELPER_POWER").Formatx(helper.Power.Format_resource());
                });

                var selectedHelper = mViewData.HelperList.DataList.Stream().Filter((i) => { return i.Selected; }).GetFirst();
                if (!selectedHelper.HasValue && mViewData.HelperList.DataList.Count > 0)
                {
                    mViewData.HelperList.DataList[0].Selected.Value = true;
                }
                yield break;
            }

            // With 10 helpers held and a page size of 10, the call receives (10, 10); right after
            // Refresh it receives (0, 10).
            var result = mEscortRS.GetSupporters(helperSet.Count, mEscortService.EscortAgency.Model.HelperPageSize);
            yield return result;
            if(result.Succeed)
            {
                result.Response.GetBody<EscortHelperListDTO>().escortHelpers
                    .Stream()
                    .Filter((i) =>
                    {
                        return !mPlayerService.IsMyself(i.playerID);
                    })
                    .ForEach((i) =>
                    {
                        EscortHelper helper = new EscortHelper(i);
                        helper.SetTroop(mFormService.CreateOtherTroopThumb(i.troops));
                        helperSet.AddData(helper);
                    });

                // The panel may have been disposed while the request was pending, so updates stop
                // here. The same check follows the asynchronous list refresh.
                if (mViewData.Disposed)
                {
                    yield break;
                }
                // The whole set is pushed to the list, not only the new page. Each entry's power
                // line is formatted from a localized template.
                yield return mViewData.HelperList.RefreshDataListAsync<EscortHelper>(helperSet.Stream.ToList(), (helperVD, helper) =>
                {
                    helperVD.Update(helper);
                    helperVD.PowerStr.Value = CommonExtensions.GetLan("ESCORT_SELECT_HELPER_POWER").Formatx(helper.Power.Format_resource());
                });

                if (mViewData.Disposed)
                {
                    yield break;
                }
                var selected = mViewData.HelperList.DataList.Stream().Filter((i) => { return i.Selected; }).GetFirst();
                // Selects the first entry only when nothing is selected and the list is non-empty,
                // so SelectHelp has a choice by default.
                if(!selected.HasValue && mViewData.HelperList.DataList.Count > 0)
                {
                    mViewData.HelperList.DataList[0].Selected.Value = true;
                }
            } 
        }

        public void GetMoreHelper()
        {
            CommonExtensions.RunAsJob(RequestData());
        }

        public void SelectHelp()
        {
            // GetFirst returns an optional; when no entry is selected the player is prompted
            // instead of escorting.
            var selectVD = mViewData.HelperList.DataList.Stream().Filter((i) => { return i.Selected; }).GetFirst();
            if(selectVD.HasValue)
            {
                mEscortService.EscortCar((long)selectVD.Value.ID);
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("ESCORT_SELECT_HELP_SELECT_PROMPT"));
            }
        }

        public void CheckHelper(EscortHelperViewData helperVD)
        {
            // Looks the helper up in helperSet by the view data's ID to get the troop thumbnail
            // built when it was loaded.
            ViewFacade.OpenOtherForm(helperVD.ID, helperSet.GetData(helperVD.ID).TroopThumb);
        }

        public void SelectHelper(EscortHelperViewData helperVD)
        {
            // Sets Selected on the matching ID and clears it on every other entry, keeping the
            // selection exclusive.
            mViewData.HelperList.DataList.Stream().ForEach((i) => { i.Selected.Value = (i.ID == helperVD.ID); });
        }

        public void Refresh()
        {
            // Clearing first makes the next request send a count of zero and drops helpers from
            // earlier pages.
            helperSet.Clear();
            CommonExtensions.RunAsJob(RequestData());
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();
            this.Refresh();
        }
    }
}
