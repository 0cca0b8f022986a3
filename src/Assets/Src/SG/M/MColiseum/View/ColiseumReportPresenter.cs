/*
 * Adapts the shared report presenter to coliseum reports. The report behaviour the view calls,
 * such as deleting, replaying and sending to chat, comes from ReportPresenter. This class only
 * hands that base class the injected view data and services through overridden properties, and
 * adds no state or logic of its own.
 */
using FF.Event;
using FF.Worker;

using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MColiseum.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MMail;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MPlayer;
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MLegion;

namespace Assets.Src.SG.M.MColiseum.View.Report {
	/// <summary>Presenter for `ColiseumReportView`.</summary>
	class ColiseumReportPresenter:ReportPresenter {
		
		/// <summary>Injected property of type `ColiseumReportViewData`.</summary>
		[InjectAttribute(false)]
		private ColiseumReportViewData mViewData;
		
		/// <summary>Injected property of type `MailService`.</summary>
		[InjectAttribute(false)]
		private MailService mMailService;
		
		/// <summary>Injected property of type `PlayerService`.</summary>
		[InjectAttribute(false)]
		private PlayerService mPlayerService;
		
		/// <summary>Injected property of type `ItemService`.</summary>
		[InjectAttribute(false)]
		private ItemService mItemService;
		
		/// <summary>Injected property of type `ResourcesService`.</summary>
		[InjectAttribute(false)]
		private ResourcesService mResService;
		
		/// <summary>Injected property of type `BattleService`.</summary>
		[InjectAttribute(false)]
		private BattleService mBattleService;
		
		/// <summary>Injected property of type `WorldService`.</summary>
		[InjectAttribute(false)]
		private WorldService mWorldService;
		
		/// <summary>Injected property of type `LegionService`.</summary>
		[InjectAttribute(false)]
		private LegionService mLegionService;
        /// <summary>
        /// The base class sees the injected ColiseumReportViewData only through its ReportViewData
        /// type, so anything the report panel binds lives on ReportViewData.
        /// </summary>
        protected override ReportViewData ReportVD { get { return this.mViewData; } }
        /// <summary>
        /// Each override below just returns the matching injected field; if injection leaves a
        /// field unset, the base class receives null from it.
        /// </summary>
        protected override MailService MailService { get { return this.mMailService; } }
        protected override PlayerService PlayerService { get { return this.mPlayerService; } }
        protected override ItemService ItemService { get { return this.mItemService; } }
        protected override ResourcesService ResService { get { return this.mResService; } }
        protected override BattleService BattleService { get { return this.mBattleService; } }
        protected override WorldService WorldService { get { return this.mWorldService; } }
        protected override LegionService LegionService { get { return this.mLegionService; } }
	}
}
