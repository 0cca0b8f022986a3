/*
 * Binds the capital garrison list panel. The title and four button labels follow observables on
 * CapitalStationListVD, and the adjust-order, next, station and confirm buttons are each shown or
 * hidden by their own flag. The station list goes to a ScrollViewPanel, which calls
 * UpdateStationItem for each row; that method passes the entry to the row's CapitalStationItem.
 */
using FF.Event.Observable;
using System;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View.Capital;

/**
 * 国都-驻防
 * 
 */
class CapitalStationListPanel : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICapitalStationListPanel.cs

    [SerializeField]Text title;

    [SerializeField]Text nextBtnText;

    [SerializeField]Text adjustOrderBtnText;

    [SerializeField]Text stationBtnText;

    [SerializeField]Text confiemBtnText;

    [SerializeField]ScrollViewPanel scrollViewPanel;

    [SerializeField]Button adjustOrderBtn;

    [SerializeField]Button stationBtn;

    [SerializeField]Button confirmBtn;

    [SerializeField]Button nextBtn;

    public void BindData(CapitalStationListVD vd)
    {
      this.title.BindText((FF.Event.Observable.IOV<string>)vd.Title);
      this.nextBtnText.BindText((FF.Event.Observable.IOV<string>)vd.NextBtnText);
      this.adjustOrderBtnText.BindText((FF.Event.Observable.IOV<string>)vd.AdjustOrderBtnText);
      this.stationBtnText.BindText((FF.Event.Observable.IOV<string>)vd.StationBtnText);
      this.confiemBtnText.BindText((FF.Event.Observable.IOV<string>)vd.ConfiemBtnText);
      ((Component)this.adjustOrderBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowAdjustOrderBtn);
      ((Component)this.nextBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowNextBtn);
      ((Component)this.stationBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowStationBtn);
      ((Component)this.confirmBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowConfirmBtn);
      // The panel gets StationList.DataList and the callback. Every row object it supplies must
      // carry a CapitalStationItem.
      this.scrollViewPanel.BindData<CapitalStationItemVD>(vd.StationList.DataList, new System.Action<GameObject, CapitalStationItemVD>(this.UpdateStationItem));
    }
    #endregion

    /// <summary>
    /// A row without a CapitalStationItem makes GetComponent return null, and the BindData call
    /// then throws a NullReferenceException.
    /// </summary>
    private void UpdateStationItem(GameObject obj, CapitalStationItemVD vd)
    {
      obj.GetComponent<CapitalStationItem>().BindData(vd);
    }
}
