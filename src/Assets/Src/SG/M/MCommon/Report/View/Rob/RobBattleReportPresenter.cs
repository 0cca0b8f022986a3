/*
 * Supplies the shared ReportPresenter with the services it needs for a robbery battle report. Each
 * dependency is injected into a private field and returned through the matching overridden getter.
 * The base class's report actions therefore run against these injected instances.
 */
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MCommon.Report.Domain.Battle;
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;


namespace Assets.Src.SG.M.MCommon.Report.View.Rob
{
    class RobBattleReportPresenter : ReportPresenter
    {
        #region inject

        /// <summary>
        /// This report data is the same type that the rob view binds to its panel.
        /// </summary>
        [Inject]
        ReportViewData mViewData;

        /// <summary>
        /// Injected fields remain unset until injection runs, so none of the getters below should
        /// be used before then.
        /// </summary>
        [Inject]
        MailService mMailService;

        [Inject]
        PlayerService mPlayerService;

        [Inject]
        ItemService mItemService;

        [Inject]
        ResourcesService mResService;

        [Inject]
        BattleService mBattleService;

        [Inject]
        WorldService mWorldService;

        [Inject]
        LegionService mLegionService;

        #endregion

        #region Service getter

        /// <summary>
        /// Each override returns its injected field directly, with no lookup or null check of its
        /// own.
        /// </summary>
        protected override ItemService ItemService
        {
            get
            {
                return mItemService;
            }
        }

        protected override MailService MailService
        {
            get
            {
                return mMailService;
            }
        }

        protected override PlayerService PlayerService
        {
            get
            {
                return mPlayerService;
            }
        }

        /// <summary>
        /// Exposes the report data to the base class under the ReportVD name.
        /// </summary>
        protected override ReportViewData ReportVD
        {
            get
            {
                return mViewData;
            }
        }

        protected override ResourcesService ResService
        {
            get
            {
                return mResService;
            }
        }

        protected override BattleService BattleService
        {
            get
            {
                return mBattleService;
            }
        }

        protected override WorldService WorldService
        {
            get
            {
                return mWorldService;
            }
        }

        /// <summary>
        /// The legion service is exposed alongside the others; the rob view has a legion help
        /// button that calls the presenter.
        /// </summary>
        protected override LegionService LegionService
        {
            get
            {
                return mLegionService;
            }
        }

        #endregion
    }
}
