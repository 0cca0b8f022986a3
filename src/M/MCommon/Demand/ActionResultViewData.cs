/*
 * View data for an action's demand check: a localized description, a Satisfied flag, and an
 * observable list holding one DemandResultViewData per DemandResult, refreshed through
 * ListViewData.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon.Demand
{
    class ActionResultViewData : ViewData
    {
        public ObsVal<bool> Satisfied { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ObsList<DemandResultViewData> List { get { return listVD.DataList; } }
        private ListViewData<DemandResultViewData> listVD;

        protected override void Init()
        {
            // Desc is set once here from the localization table, and none of the Update methods
            // change it.
            Desc = NewVal<string>( ( string )Local.Ins[ "ACTION_RESULT_BUILD_UPGRADE_DESC" ] );
            listVD = NewData<ListViewData<DemandResultViewData>>();
            Satisfied = NewVal<bool>( false );
        }

        public void Update( ActionResult result )
        {
            Update( result.DemandResults );
            Satisfied.Value = result.Satisfied;
        }

        public void Update( List<DemandResult> list )
        {
            // The cast selects the IList overload; without it this call would resolve to itself
            // and recurse forever.
            Update( ( IList<DemandResult> )list );
        }

        public void Update( IList<DemandResult> list )
        {
            listVD.RefreshDataList<DemandResult>( list, UpdateDemandResult );
        }

        private void UpdateDemandResult( DemandResultViewData vd, DemandResult result )
        {
            vd.Update( result );
        }
    }
}
