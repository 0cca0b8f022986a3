/*
 * Drives the technology list panel. Entering the view asks the server for the institute state.
 * Activation draws at once from LegionTechService's cached data and subscribes to tech and
 * resource changes, so the list is drawn again when the server reply fires onLegionTechChanged.
 * CheckTech opens the info panel for the chosen tech.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MLegionTech.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using UnityEngine;

namespace Assets.Src.SG.M.MLegionTech.View
{
    class LegionTechPresenter : Presenter
    {
        [Inject]
        private LegionTechViewData mLTVD;

        [Inject]
        private LegionTechService mLTS;
        [Inject]
        private LegionService mLS;
        [Inject]
        private LegionTechEventGroup mLTEG;
        [Inject]
        private ResourcesEventGroup mREG;

        public LegionTechPresenter()
        {
        }

        /// <summary>
        /// Rows follow TechList order and use the same lock and top-level rules as the info
        /// presenter.
        /// </summary>
        public void UpdateInfo()
        {
            mLTVD.LegionLevel.Value = "LEGION_LEGIONTECHVIEW_LEGION_LEVEL".GetLan() + mLTS.LegionLevel;
            mLTVD.Constructions.Value = "LEGION_LEGIONTECHVIEW_ALL_DONATE".GetLan() + mLTS.Constructions;
            mLTVD.Donate.Value = "LEGION_LEGIONTECHVIEW_DONATE".GetLan() + mLTS.Donate;
            mLTVD.TechItemList.RefreshDataList<LegionTech>(mLTS.TechList, delegate(LegionTechItemViewData item, LegionTech data)
            {
                item.Icon.SetItemID(data.ItemID);
                item.Icon.HasRightDesc.Value = false;
                item.Name.Value = data.Name + "（Lv." + data.Level + "）";
                if (mLTS.LegionLevel < data.UnlockLevel)
                {
                    string lockDesc = "LEGION_LEGIONTECHVIEW_UNLOCK_DESC".GetLan().Formatx(new object[] { data.UnlockLevel });
                    item.Unlock.Value = lockDesc.FormatColor(Color.red);
                    item.ShowUnlock.Value = false;
                }
                else
                {
                    // Exp 45 and MaxExp 90 fill half the bar with the label "45/90".
                    item.ExpBar.Update((float)data.Exp / (float)data.MaxExp, data.Exp + "/" + data.MaxExp);
                    item.ShowUnlock.Value = true;
                }
                // Overrides the lock text: LEGION_LEVEL techs cap at a positive TopLevel, other
                // techs cap at the current legion level.
                if (data.TechType == TechType.LEGION_LEVEL)
                {
                    if (data.Level >= mLS.Legion.TopLevel && mLS.Legion.TopLevel > 0)
                    {
                        item.Unlock.Value = "LEGION_LEGIONTECHVIEW_TOP_LEVEL".GetLan();
                        item.ShowUnlock.Value = false;
                    }
                }
                else
                {
                    if (data.Level >= mLS.Legion.Level)
                    {
                        item.Unlock.Value = "LEGION_LEGIONTECHVIEW_TOP_LEVEL".GetLan();
                        item.ShowUnlock.Value = false;
                    }
                }
            });
        }

        /// <summary>
        /// Opens the info panel with the shared LegionTech object, so later server updates show
        /// there as well.
        /// </summary>
        public void CheckTech(int itemID)
        {
            LegionTech tech = mLTS.GetTech(itemID);
            ViewFacade.OpenLegionTechInfo(tech);
        }

        /// <summary>
        /// The request runs asynchronously; OnViewActivated first draws the cached data.
        /// </summary>
        public override void OnViewEnter(object[] args)
        {
            mLTS.GetTechInstitute();
        }

        public override void OnViewActivated()
        {
            UpdateInfo();

            mLTEG.onLegionTechChanged.AddHandler(LegionTechChangedHandler);
            mREG.onResourcesChanged.AddHandler(ResourcesChangeHandler);
        }
        public override void OnViewDeactivate()
        {
            mLTEG.onLegionTechChanged.RemoveHandler(LegionTechChangedHandler);
            mREG.onResourcesChanged.RemoveHandler(ResourcesChangeHandler);
        }
        /// <summary>
        /// Refreshes only the donate text; the tech rows are not rebuilt.
        /// </summary>
        private void ResourcesChangeHandler()
        {
            mLTVD.Donate.Value = "LEGION_LEGIONTECHVIEW_DONATE".GetLan() + mLTS.Donate;
        }
        private void LegionTechChangedHandler()
        {
            UpdateInfo();
        }
    }
}
