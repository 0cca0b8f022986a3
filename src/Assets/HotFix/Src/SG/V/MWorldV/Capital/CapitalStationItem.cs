/*
 * Binds one garrison entry of the capital station list. The head icon, name, power, state and
 * three button labels follow the entry's observables, and each of the five buttons is shown or
 * hidden by its own flag. The entry's Index drives the row's position through ToIndex. The entry
 * is also stored on each button's visual element. CapitalStationListPanel calls BindData for each
 * row its scroll panel supplies.
 */
using FF.Event.Observable;
using System;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View.Capital;

/**
 * 国都驻军 组件
 * 
 */
class CapitalStationItem : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICapitalStationItem.cs

    [SerializeField]Image headIcon;

    [SerializeField]Text nameText;

    [SerializeField]Text powerText;

    [SerializeField]Text stateText;

    [SerializeField]Text comeBackBtnText;

    [SerializeField]Text standByBtnText;

    [SerializeField]Text stationBtnText;

    [SerializeField]Button comeBackBtn;

    [SerializeField]Button standByBtn;

    [SerializeField]Button stationBtn;

    [SerializeField]Button upBtn;

    [SerializeField]Button downBtn;

    public void BindData(CapitalStationItemVD vd)
    {
      this.headIcon.BindSpriteName((FF.Event.Observable.IOV<string>)vd.HeadIconName, false);
      this.nameText.BindText((FF.Event.Observable.IOV<string>)vd.Name);
      this.powerText.BindText((FF.Event.Observable.IOV<string>)vd.Power);
      this.stateText.BindText((FF.Event.Observable.IOV<string>)vd.State);
      this.comeBackBtnText.BindText((FF.Event.Observable.IOV<string>)vd.ComeBackBtnText);
      this.standByBtnText.BindText((FF.Event.Observable.IOV<string>)vd.StandByBtnText);
      this.stationBtnText.BindText((FF.Event.Observable.IOV<string>)vd.StationBtnText);
      ((Component)this.comeBackBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowComeBackBtn);
      ((Component)this.standByBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowStandByBtn);
      ((Component)this.stationBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowStationBtn);
      ((Component)this.upBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowUpBtn);
      ((Component)this.downBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowDownBtn);
      // When Index changes, the new value is cast to int and passed to ToIndex on this row's
      // GameObject, which keeps the row in step with the entry's order.
      vd.Index.OnChanged.AddHandler(
        (
          (index) => {this.gameObject.ToIndex((int)index);}
        ), 0, false);
      ((Component)this.downBtn).GetVisualElement().Data = (object) vd;
      ((Component)this.upBtn).GetVisualElement().Data = (object) vd;
      ((Component)this.standByBtn).GetVisualElement().Data = (object) vd;
      ((Component)this.stationBtn).GetVisualElement().Data = (object) vd;
      ((Component)this.comeBackBtn).GetVisualElement().Data = (object) vd;
    }
    #endregion
}
