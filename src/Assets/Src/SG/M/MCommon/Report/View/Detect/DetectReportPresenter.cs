/*
 * Concrete presenter for the detect report view. It adds no behaviour of its own and only hands
 * injected view data and services to ReportPresenter through the abstract property overrides, so
 * everything the view does runs in the base class.
 */
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MLegion;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MWorld;

namespace Assets.Src.SG.M.MCommon.Report.View.Detect
{
    internal class DetectReportPresenter : ReportPresenter
    {
        /// <summary>
        /// These fields are never assigned in this class. The injection container fills them, and
        /// until then each override below returns null.
        /// </summary>
        [Inject(false)]
        private ReportViewData mViewData;
        [Inject(false)]
        private MailService mMailService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private ResourcesService mResService;
        [Inject(false)]
        private BattleService mBattleService;
        [Inject(false)]
        private WorldService mWorldService;
        [Inject(false)]
        private LegionService mLegionService;

        /// <summary>
        /// The constructor is empty on purpose of the design shown: all state comes from the
        /// injected fields.
        /// </summary>
        public DetectReportPresenter()
        {

        }

        protected override ItemService ItemService
        {
            get { return mItemService; }
        }

        protected override MailService MailService
        {
            get { return mMailService; }
        }

        protected override PlayerService PlayerService
        {
            get { return mPlayerService; }
        }

        /// <summary>
        /// This view data object is the shared state that every base-class update and action method
        /// reads and writes.
        /// </summary>
        protected override ReportViewData ReportVD
        {
            get { return mViewData; }
        }

        protected override ResourcesService ResService
        {
            get { return mResService; }
        }

        protected override BattleService BattleService
        {
            get { return mBattleService; }
        }

        protected override WorldService WorldService
        {
            get { return mWorldService; }
        }

        protected override LegionService LegionService
        {
            get { return mLegionService; }
        }
    }
}
