/*
 * Fills LegionTechInfoViewData for one chosen technology and sends contributions for it.
 * UpdateInfo stores the tech and writes the header texts, then the tech row's name, progress bar
 * and lock or top-level text. It then asks ItemService, once per TechContributeType, whether a
 * contribution action can be done and turns each ActionResult into a demand row. While the view is
 * active, onLegionTechChanged reruns UpdateInfo with the stored tech and onResourcesChanged
 * refreshes only the donate text. Contribute uses the stored tech, so UpdateInfo must run first.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegionTech.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Assets.Src.SG.M.MLegionTech.View
{
    class LegionTechInfoPresenter : Presenter
    {
        [Inject]
        private LegionTechInfoViewData mLTIVD;

        [Inject]
        private LegionTechService mLTS;
        [Inject]
        private LegionTechEventGroup mLTEG;
        [Inject]
        private ItemService mIS;
        [Inject]
        private LegionService mLS;
        [Inject]
        private ResourcesEventGroup mREG;

        /// <summary>
        /// The last tech given to UpdateInfo; null until the first call.
        /// </summary>
        private LegionTech tech;

        public LegionTechInfoPresenter()
        {
        }

        public void UpdateInfo(LegionTech tech)
        {
            this.tech = tech;

            mLTIVD.Title.Value = tech.Name;

            mLTIVD.LegionLevel.Value = "LEGION_LEGIONTECHVIEW_LEGION_LEVEL".GetLan() + mLTS.LegionLevel;
            mLTIVD.Constructions.Value = "LEGION_LEGIONTECHVIEW_ALL_DONATE".GetLan() + mLTS.Constructions;
            mLTIVD.Donate.Value = "LEGION_LEGIONTECHVIEW_DONATE".GetLan() + mLTS.Donate;
            mLTIVD.DetailDesc.Value = tech.DetailDesc;

            mLTIVD.Tech.Icon.SetItemID(tech.ItemID);
            mLTIVD.Tech.Icon.HasRightDesc.Value = false;
            mLTIVD.Tech.Name.Value = tech.Name + "（Lv." + tech.Level + "）";
            string lockDesc = "LEGION_LEGIONTECHVIEW_UNLOCK_DESC".GetLan().Formatx(new object[] { tech.UnlockLevel });
            mLTIVD.Tech.Unlock.Value = lockDesc.FormatColor(Color.red);
            // Float division gives the fill ratio: Exp 30 and MaxExp 120 give 0.25 with the label
            // "30/120".
            mLTIVD.Tech.ExpBar.Update((float)tech.Exp / (float)tech.MaxExp, tech.Exp + "/" + tech.MaxExp);

            mLTIVD.Tech.ShowUnlock.Value = mLTS.LegionLevel >= tech.UnlockLevel;
            mLTIVD.Tech.ShowUnlock.Value = !mLTIVD.Tech.ShowUnlock.Value;
            // The final ShowUnlock value comes from this branch and the top-level check below it:
            // locked techs get red unlock text, unlocked ones get the progress bar.
            if (mLTS.LegionLevel < tech.UnlockLevel)
            {
                lockDesc = "LEGION_LEGIONTECHVIEW_UNLOCK_DESC".GetLan().Formatx(new object[] { tech.UnlockLevel });
                mLTIVD.Tech.Unlock.Value = lockDesc.FormatColor(Color.red);
                mLTIVD.Tech.ShowUnlock.Value = false;
            }
            else
            {
                mLTIVD.Tech.ExpBar.Update((float)tech.Exp / (float)tech.MaxExp, tech.Exp + "/" + tech.MaxExp);
                mLTIVD.Tech.ShowUnlock.Value = true;
            }
            // Runs after the lock check and overrides its text. LEGION_LEVEL techs cap at the
            // legion's TopLevel, and only when TopLevel is positive; other techs cap at the
            // current legion level, so with legion level 5 a tech at level 5 shows the top-level
            // text.
            if (tech.TechType == TechType.LEGION_LEVEL)
            {
                if (tech.Level >= mLS.Legion.TopLevel && mLS.Legion.TopLevel > 0)
                {
                    mLTIVD.Tech.Unlock.Value = "LEGION_LEGIONTECHVIEW_TOP_LEVEL".GetLan();
                    mLTIVD.Tech.ShowUnlock.Value = false;
                }
            }
            else
            {
                if (tech.Level >= mLS.Legion.Level)
                {
                    mLTIVD.Tech.Unlock.Value = "LEGION_LEGIONTECHVIEW_TOP_LEVEL".GetLan();
                    mLTIVD.Tech.ShowUnlock.Value = false;
                }
            }
            List<ActionResult> arList = new List<ActionResult>();
            // One action result per enum value, in Enum.GetValues order; "times" passes the count
            // so far, so the cost can depend on it.
            foreach (TechContributeType type in Enum.GetValues(typeof(TechContributeType)))
            {
                Dictionary<string, object> context = new Dictionary<string, object>();
                context["times"] = mLTS.GetContributeNum(type);
                arList.Add(mIS.TryToDoAction(TechContributeTypes.GetAction(type), tech, context));
            }

            // Rows are filled from arList by position.
            mLTIVD.DemandList.RefreshDataList<ActionResult>(arList, delegate(LegionTechDemandItemViewData item, ActionResult data)
            {
                // The cost demand's Model is cast to ResourcesModel to pick the icon background by
                // quality.
                DemandResult expectDR = data.GetDemandResult(SGDemandType.COST_DEMAND_GE);
                item.Icon.HasRightDesc.Value = false;
                item.Icon.SetItemID(expectDR.Model.ItemID);
                item.Icon.SetBgNameByQuality(((ResourcesModel)expectDR.Model).Quality);
                item.ExpectValue.Value = expectDR.ExpectValue.Format_resource();
                item.Satisfy.Value = expectDR.Satisfied;
                item.NotSatisfy.Value = !expectDR.Satisfied;
                if (expectDR.Satisfied)
                {
                    item.CurrValue.Value = expectDR.CurrValue.Format_resource().FormatColor(Color.green);
                }
                else
                {
                    item.CurrValue.Value = expectDR.CurrValue.Format_resource().FormatColor(Color.red);
                }
                // Donating is enabled only when the cost is met and the legion has reached the
                // tech's unlock level.
                item.CanDonate.Value = expectDR.Satisfied && mLTS.LegionLevel >= tech.UnlockLevel;
                // Both texts show the first award's Num; with no awards both show "+1".
                if (data.Awards.Count > 0)
                {
                    Award award = data.Awards[0];
                    item.Constructions.Value = "+" + award.Num;
                    item.Donate.Value = "+" + award.Num;
                }
                else
                {
                    item.Constructions.Value = "+1";
                    item.Donate.Value = "+1";
                }
            });
            // Row index 0 gets Type value 1, index 1 gets 2, and so on.
            mLTIVD.DemandList.ForEach(delegate(LegionTechDemandItemViewData data, int index)
            {
                data.Type = (TechContributeType)(index + 1);
            });
        }

        /// <summary>
        /// The refreshed tech comes back through onLegionTechChanged, which reruns UpdateInfo.
        /// </summary>
        public void Contribute(TechContributeType type)
        {
            mLTS.Contribute(tech.ItemID, type);
        }

        /// <summary>
        /// Handlers stay attached only while the view is active; OnViewDeactivate removes them.
        /// </summary>
        public override void OnViewActivated()
        {
            mLTEG.onLegionTechChanged.AddHandler(LegionTechChangedHandler);
            mREG.onResourcesChanged.AddHandler(ResourcesChangeHandler);
        }
        public override void OnViewDeactivate()
        {
            mLTEG.onLegionTechChanged.RemoveHandler(LegionTechChangedHandler);
            mREG.onResourcesChanged.RemoveHandler(ResourcesChangeHandler);
        }
        /// <summary>
        /// Refreshes only the donate line; demand rows are not rebuilt.
        /// </summary>
        private void ResourcesChangeHandler()
        {
            mLTIVD.Donate.Value = "LEGION_LEGIONTECHVIEW_DONATE".GetLan() + mLTS.Donate;
        }
        private void LegionTechChangedHandler()
        {
            UpdateInfo(tech);
        }
    }
}
