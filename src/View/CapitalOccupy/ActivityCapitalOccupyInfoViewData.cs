/*
 * Holds the chief and member award grid lists for one capital-occupy info entry, both created in
 * Init after the base panel data is set up.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MActivity.View.CapitalOccupy
{
    class ActivityCapitalOccupyInfoViewData: BasicPanelViewData
    {
        #region Properties

        public AwardGridListViewData ChiefAwardList { get; private set; }
        public AwardGridListViewData MemberAwardList { get; private set; }

        #endregion

        #region Methods

        protected override void Init()
        {
            base.Init();
            ChiefAwardList = NewData<AwardGridListViewData>();
            MemberAwardList = NewData<AwardGridListViewData>();
        }

        #endregion
    }
}
