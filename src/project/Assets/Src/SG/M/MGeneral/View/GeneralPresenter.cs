/*
 * Drives the general screen's two tabs into GeneralViewData. Tab 0 lists owned generals, and any
 * other index lists every general model with its recruit chip progress. Each refresh runs
 * DoUpdateGeneral as a job. That job rebuilds GeneralItemList asynchronously from GeneralService,
 * and for models it also reads the chip cost of a normal recruit action. Refreshes happen on
 * activation and tab selection, and while active on general changes, goods changes and removal of
 * GENERAL_EXP production tasks. The remaining public methods pass button actions to GeneralService
 * or open other views through ViewFacade.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;

using UnityEngine;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MProduction.Domain;


namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralPresenter : Presenter
    {
        [Inject(false)]
        GeneralService mGS;
        [Inject(false)]
        GeneralViewData mGVD;
        [Inject(false)]
        PackagesService ps;
        [Inject(false)]
        ItemService mIS;
        [Inject(false)]
        GeneralEventGroup mGEG;
        [Inject(false)]
        PackagesEventGroup mPEG;
        [Inject(false)]
        ProductionEventGroup mProductionEventGroup;


        public void SelectTab(int index)
        {
            // The index is stored before refreshing because DoUpdateGeneral reads it to choose
            // which list to build.
            mGVD.Tabbar.SelectedIndex.Value = index;
            UpdateGeneral();
        }

        public void HuntGeneral()
        {
            // Closes any view named GENERAL_BOX before opening the general box through ViewFacade.
            ViewService.CloseView("GENERAL_BOX");
            ViewFacade.OpenGeneralBox();
        }

        public void RecruitGeneral(int itemID)
        {
            mGS.Recruit(itemID);
        }

        public void PromoteGeneral(int itemID)
        {
            // Opens the promote view for this general with a second argument of 0.
            ViewFacade.OpenGeneralPromote(itemID, 0);
        }

        public void GainChip(int itemID)
        {
            // Opens the chip popup in recruit mode (upgradeStar false) for the given general.
            ViewFacade.OpenGeneralChip(itemID, false);
        }

        public void CheckSkill(string desc)
        {
            ViewFacade.OpenDesc(desc);
        }

        private void UpdateGeneral()
        {
            // Runs as a job so the caller does not wait for the asynchronous list refresh.
            DoUpdateGeneral().RunAsJob();
        }

        private IEnumerator<Yieldable> DoUpdateGeneral()
        {
            if (mGVD.Tabbar.SelectedIndex.Value == 0)
            {
                mGVD.ChipNum.Value = string.Empty;
                // ShowInfo follows GeneralList.IsBlank(), so the info shows when no general is
                // owned.
                mGVD.ShowInfo.Value = mGS.GeneralList.IsBlank();
                yield return mGVD.GeneralItemList.RefreshDataListAsync<General>(mGS.GeneralList, (GeneralItemViewData data, General general) =>
                {
                    data.IconName.Value = "general_" + general.ItemID;
                    Quality qu = general.StarQuality;
                    // The star icon set comes from the general's StarQuality name in lower case,
                    // and ShowStar sets how many stars appear.
                    data.Star.SetStarIconName("star_" + qu.GetName().ToLower());
                    data.Star.Init(general.ShowStar, false);
                    data.Star.SetStarCount(general.ShowStar);
                    data.NationIconName.Value = general.Nation.GetName().ToLower();
                    // Name and level are colored by the general's quality color.
                    data.Name.Value = (general.Name + " Lv." + general.Level).FormatColor(general.Quality.GetColor());
                    data.IsTraining.Value = mGS.CheckInTraining(general.ItemID);
                    data.Skills.RefreshDataList<GeneralSkill>(general.SkillList, (ItemGridViewData skillItemData, GeneralSkill skill) =>
                    {
                        skillItemData.HasRightDesc.Value = true;
                        skillItemData.RightDesc.Value = "Lv." + skill.Level;
                        skillItemData.SetItemID(skill.ItemID);
                        skillItemData.SetBgNameByQuality(Quality.WHITE);
                        StringBuilder sb = new StringBuilder();
                        sb.Append(skill.Name);
                        sb.Append("   Lv.");
                        sb.Append(skill.Level);
                        sb.Append("\n\n");
                        sb.Append(skill.DetailDesc);
                        // Skills at level 0 or below get their unlock text appended in red after
                        // the detail description.
                        if (skill.Level <= 0)
                        {
                            sb.Append("\n\n");
                            sb.Append(skill.UnlockDesc.FormatColor(Color.red));
                        }
                        skillItemData.LeftDesc.Value = sb.ToString();
                    });
                    data.ShowPromote.Value = true;
                    // The red point shows when the general is not training and a free training
                    // queue exists, or when its star can be upgraded.
                    data.ShowPromoteRedPoint.Value = (!mGS.CheckInTraining(general.ItemID) && mGS.HasFreeTrainningQueue()) || mGS.CanUpgradeStar(general);
                    data.ShowCompose.Value = false;
                    data.ShowGain.Value = false;
                    data.ChipNum.Value = string.Empty;
                    data.GenralItemID.Value = general.ItemID;
                });
            }
            else
            {
                // Only the first MULT_GENERAL_SOUL entry is counted; if the list is blank the
                // formatted count stays 0.
                long number = 0;
                {
                    IList<Goods> goodsList = ps.GetGoodsList(GoodsType.MULT_GENERAL_SOUL);
                    if (goodsList.IsNotBlank())
                    {
                        number = goodsList[0].Number;
                    }
                    mGVD.ChipNum.Value = CommonExtensions.GetLan("GENERAL_GENERALVIEW_CHIP_NUM").Formatx(number);
                    mGVD.ShowInfo.Value = false;
                    yield return mGVD.GeneralItemList.RefreshDataListAsync<GeneralModel>(mGS.GeneralModelList, (GeneralItemViewData data, GeneralModel generalModel) =>
                    {
                        data.IconName.Value = "general_" + generalModel.ItemID;
                        int star = generalModel.InitStar;
                        // Initial stars fold into groups of five per quality step. InitStar 7
                        // gives quality value (6/5)+2 = 3 with (6%5)+1 = 2 stars shown, and
                        // InitStar 1 to 5 gives value 2 with 1 to 5 stars.
                        Quality qu = (Quality)((star - 1) / 5 + 2);
                        data.Star.SetStarIconName("star_" + qu.GetName().ToLower());
                        data.Star.Init((star - 1) % 5 + 1, false);
                        data.Star.SetStarCount((star - 1) % 5 + 1);
                        data.NationIconName.Value = generalModel.Nation.GetName().ToLower();
                        data.IsTraining.Value = false;
                        data.Name.Value = (generalModel.Name + " Lv.1").FormatColor(generalModel.Quality.GetColor());
                        data.Skills.RefreshDataList<GeneralSkillInfo>(generalModel.SkillInfoList, (ItemGridViewData skillItemData, GeneralSkillInfo skillInfo) =>
                        {
                            skillItemData.HasRightDesc.Value = true;
                            // Models show every skill at level 0, so the detail uses
                            // GetDetailDesc(0) and the unlock text is always appended.
                            skillItemData.RightDesc.Value = "Lv.0";
                            skillItemData.SetItemID(skillInfo.Model.ItemID);
                            skillItemData.SetBgNameByQuality(Quality.WHITE);
                            StringBuilder sb = new StringBuilder();
                            sb.Append(skillInfo.Model.Name);
                            sb.Append("   Lv.0" + "\n\n");
                            sb.Append(skillInfo.Model.GetDetailDesc(0));
                            sb.Append("\n\n");
                            sb.Append(skillInfo.UnlockDesc.FormatColor(Color.red));
                            skillItemData.LeftDesc.Value = sb.ToString();
                        });
                        data.GenralItemID.Value = generalModel.ItemID;
                        data.ShowPromote.Value = false;
                        // The normal recruit action's COST_DEMAND_GE demand decides the row. A met
                        // demand shows Compose, otherwise Gain, and ChipNum shows
                        // current/expected, e.g. "30/50".
                        ActionResult actionResult = mIS.TryToDoAction(LocalAction.GENERAL_RECRUIT_NORMAL, generalModel, null);
                        DemandResult demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                        if (demandResult.Satisfied)
                        {
                            data.ShowCompose.Value = true;
                            data.ShowGain.Value = false;
                        }
                        else
                        {
                            data.ShowCompose.Value = false;
                            data.ShowGain.Value = true;
                        }
                        data.ChipNum.Value = demandResult.CurrValue + "/" + demandResult.ExpectValue;
                    });
                }
            }
        }

        /// <summary>
        /// Handlers are added before the first refresh, and each later event triggers a full
        /// rebuild of the current tab.
        /// </summary>
        public override void OnViewActivated()
        {
            mGEG.onGeneralChanged.AddHandler(GeneralChangedHandler);
            mPEG.onGoodsChanged.AddHandler(GoodsChangeHandler);
            mProductionEventGroup.onTaskRemoved.AddHandler(OnTaskRemoved);
            UpdateGeneral();
        }

        public override void OnViewDeactivate()
        {
            mGEG.onGeneralChanged.RemoveHandler(GeneralChangedHandler);
            mPEG.onGoodsChanged.RemoveHandler(GoodsChangeHandler);
            mProductionEventGroup.onTaskRemoved.RemoveHandler(OnTaskRemoved);
        }

        private void OnTaskRemoved(Producer producer)
        {
            // Only removal of a GENERAL_EXP producer's task triggers a refresh; the IsTraining
            // flag and red point are computed from training state.
            if (producer.Type == ProducerType.GENERAL_EXP)
            {
                UpdateGeneral();
            }
        }

        private void GoodsChangeHandler()
        {
            UpdateGeneral();
        }

        private void GeneralChangedHandler()
        {
            UpdateGeneral();
        }
    }
}
