/*
 * Binds one army stationed in a city. The icon, name, time description and two button labels
 * follow the entry's observables, and the station, stand-by and come-back buttons each show by
 * their own flag. The entry is stored on all three buttons and on the row itself. CityStationPanel
 * calls BindData for each row of its list.
 */
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

/**
 * 城池 驻守军队
 * 
 */
class CityStationItem : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICityStationItem.cs

    [SerializeField]Image head;

    [SerializeField]Text nameText;

    [SerializeField]Text timeText;

    [SerializeField]Button comeBackBtn;

    [SerializeField]Button stationBtn;

    [SerializeField]Button standByBtn;

    [SerializeField]Text stationBtnText;

    [SerializeField]Text standByBtnText;

    public void BindData(CityStationItemViewData vd)
    {
      this.head.BindSpriteName((IOV<string>) vd.IconName, true);
      this.nameText.BindText((IOV<string>) vd.Name);
      this.timeText.BindText((IOV<string>) vd.TimeDesc);
      this.stationBtnText.BindText((IOV<string>) vd.StationBtnText);
      this.standByBtnText.BindText((IOV<string>) vd.StandByBtnText);
      ((Component) this.stationBtn).gameObject.BindActive((IOV<bool>) vd.ShowStationBtn);
      ((Component) this.standByBtn).gameObject.BindActive((IOV<bool>) vd.ShowStandByBtn);
      ((Component) this.comeBackBtn).gameObject.BindActive((IOV<bool>) vd.ShowComeBackBtn);
      ((Component) this.standByBtn).GetVisualElement().Data = (object) vd;
      ((Component) this.stationBtn).GetVisualElement().Data = (object) vd;
      ((Component) this.comeBackBtn).GetVisualElement().Data = (object) vd;
      // The row object also carries the entry, so code that reads Data from the row, not only from
      // a button, can identify the army.
      this.gameObject.GetVisualElement().Data = (object) vd;
    }
    #endregion
}
