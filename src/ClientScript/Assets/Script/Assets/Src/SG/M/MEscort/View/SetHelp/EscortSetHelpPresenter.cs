/*
 * Drives the set-help popup. On load it creates one checkbox per car model, pre-filling them from
 * the registered qualities when help is already set, and allows toggling only when it is not set.
 * Confirming collects the checked models' qualities and opens the troop screen for escort help.
 * Cancelling starts the cancel job and closes the popup.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MEscort.Domain;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MEscort.View.SetHelp
{
    class EscortSetHelpPresenter : Presenter
    {
        [Inject(false)]
        EscortSetHelpViewData mViewData;

        [Inject(false)]
        EscortService mEscortService;

        [Inject(false)]
        Assets.Src.SG.M.MResources.ResourcesService mResService;

        void Init()
        {
            mViewData.ShowSetHelp.Value = true;
            mViewData.CanSetHelp.Value = !mEscortService.EscortAgency.IsSetHelp;
            // SelectList grows in CarModelList order, so SelectList index i matches
            // CarModelList[i]. SetHelp relies on that match.
            mEscortService.CarModelList.Stream().ForEach((i) =>
            {
                mViewData.AddNewSelect();
                if (mEscortService.EscortAgency.IsSetHelp)
                {
                    // New entries start checked, so with no help set every model is selected. With
                    // help set, each entry reflects whether its quality is registered.
                    mViewData.SelectList[mViewData.SelectList.Count - 1].Value = mEscortService.EscortAgency.HelpQualities.Contains(i.Quality.ToInt());
                }
            });
        }

        public void OnIndex(int index)
        {
            if(mViewData.CanSetHelp)
            {
                if (index >= 0 && index < mViewData.SelectList.Count)
                {
                    mViewData.SelectList[index].Value = !mViewData.SelectList[index];
                }
            }
        }

        public void SetHelp()
        {
            // With nothing checked, the player gets a prompt and the popup stays open.
            if (mViewData.SelectList.Stream().MatchAny((i) => { return i == true; }))
            {
                IList<int> qualitys = new List<int>();
                for (int i = 0; i < mViewData.SelectList.Count; i++)
                {
                    if (mViewData.SelectList[i])
                    {
                        qualitys.Add(mEscortService.CarModelList[i].Quality.ToInt());
                    }
                }
                ViewFacade.OpenTroop(MForm.Domain.TroopTarget.CreateTroopTargetForEscortHelp(qualitys));
                CloseView();
            }
            else
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("ESCORT_SET_HELP_DESC"));
            }
        }

        public void CancelHelp()
        {
            // CloseView runs right after the job is started, without waiting for its result.
            CommonExtensions.RunAsJob(mEscortService.DoCancelEscortHelp());
            CloseView();
        }

        public override void OnViewLoaded(object[] args)
        {
            base.OnViewLoaded(args);
            this.Init();
        }
    }
}
