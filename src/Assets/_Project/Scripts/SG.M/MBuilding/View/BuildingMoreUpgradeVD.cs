/*
 * Fills the build list from building type models in two passes. The first pass sets each row's
 * icon and model, and the second sets each row's time, target building and name text.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingMoreUpgradeVD : ViewData
    {
        public ListViewData<BuildingBuildItemViewData> BuildItemList { get; private set; }

        protected override void Init()
        {
            BuildItemList = this.NewData<ListViewData<BuildingBuildItemViewData>>();
        }

        public void UpdateBuildItemList(IList<BuildingTypeModel> typeModelList, IList<int> buildingNumList, Building targetBuilding)
        {
            BuildItemList.RefreshDataList(typeModelList, (vd, model) => {
                vd.IconName.Value = model.Type.GetName().ToLower();
                vd.TypeModel.Value = model;
            });

            // index pairs each row with buildingNumList by position, so that list needs at least
            // as many entries as DataList, in the same order as typeModelList; for example, the
            // third row reads buildingNumList[2].
            var index = 0;
            BuildItemList.DataList.Stream().ForEach(b => {
                b.Time.Value = b.TypeModel.Value.CountUpgradeCD(targetBuilding).FormatTimeSpan(false, "d", "h", "m", "s");
                b.Building.Value = targetBuilding;
                b.Name.Value = CommonExtensions.GetLan("BUILDING_BUILDED_NAME_DESC").Formatx(b.TypeModel.Value.Name, buildingNumList[index]);
                index++;
            });
        }
    }
}
