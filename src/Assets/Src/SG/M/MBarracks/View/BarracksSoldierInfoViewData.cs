/*
 * Holds the observable fields of the soldier info view: icon name, colored name, owned-count text,
 * speciality text and two capacity lists. Init creates them with empty strings and empty lists,
 * and UpdateSoldier later overwrites the text fields from a Soldier.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Capacity;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MBarracks.View
{
  class BarracksSoldierInfoViewData : ViewData
  {
    public BarracksSoldierInfoViewData()
    {
    }

    #region Implementation
    protected override void Init()
    {
      this.IconName = this.NewVal<string>(string.Empty);
      this.SoldierName = this.NewVal<string>(string.Empty);
      this.SoldierNum = this.NewVal<string>(string.Empty);
      this.SpecialityDesc = this.NewVal<string>(string.Empty);
      // Both lists start empty and are filled by the presenter through RefreshDataList.
      this.BasicCapacityList = this.NewData<ListViewData<CapacityVisualViewData>>();
      this.OtherCapacityList = this.NewData<ListViewData<CapacityVisualViewData>>();
    }
    #endregion

    public ObsVal<string> IconName
    {
      get;
      private set;
    }

    public ObsVal<string> SoldierName
    {
      get;
      private set;
    }

    public ObsVal<string> SoldierNum
    {
      get;
      private set;
    }

    public ObsVal<string> SpecialityDesc
    {
      get;
      private set;
    }

    public ListViewData<CapacityVisualViewData> BasicCapacityList
    {
      get;
      private set;
    }

    public ListViewData<CapacityVisualViewData> OtherCapacityList
    {
      get;
      private set;
    }

    public void UpdateSoldier(Soldier soldier)
    {
      // The icon name is the soldier's item ID as text.
      this.IconName.Value = soldier.ItemID.ToString();
      // The name is colored by the color that Qualitys maps to the soldier's quality.
      this.SoldierName.Value = soldier.Name.FormatColor(Qualitys.GetColor(soldier.Quality));
      // The localized owned-count template is formatted with the soldier's current number.
      this.SoldierNum.Value = "BARRACKS_OWN_NUM".GetLan().Formatx(soldier.Number);
      this.SpecialityDesc.Value = soldier.Model.SpecialityDesc;
    }
  }
}
