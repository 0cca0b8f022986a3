/*
 * Exposes an observable list of per-award view data backed by a ListViewData. Update refreshes
 * that list from domain awards and fills each entry through AwardViewData.Update.
 */
using FF.Event.Observable;

using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;

using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;

using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon.MAward {
    internal class AwardListViewData : ViewData {
        private ListViewData<AwardViewData> awardListVD;

        public ObsList<AwardViewData> List {
            get {
                return awardListVD.DataList;
            }
        }

        protected override void Init() {
            awardListVD = this.NewData<ListViewData<AwardViewData>>();
        }

        public void Update(IList<Award> awardList) {
            awardListVD.RefreshDataList(awardList, UpdateFunc);
        }

        private void UpdateFunc(AwardViewData vd, Award award) {
            vd.Update(award);
        }
    }
}
