/*
 * Holds the view data for a list of award cells. Update refreshes the list from awards, filling
 * each entry from its award.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using FF.Unity;
namespace Assets.Src.SG.M.MCommon.Grid
{
    internal class AwardGridListViewData : ViewData
    {
        protected override void Init()
        {
            AwardList = NewData<ListViewData<AwardGridViewData>>();
        }


        public ListViewData<AwardGridViewData> AwardList { get; private set; }

        public void Update(global::System.Collections.Generic.IList<Award> list)
        {
            AwardList.RefreshDataList(list, (vd, award) =>
            {
                vd.Update(award);
                // The background is forced off, so the AwardGrid bound to each entry disables its
                // Image.
                vd.ShowBg.Value = false;
            });
        }
    }
}
