/*
 * Binds the city garrison panel. The title follows TitleText, and the scroll panel binds each
 * CityStationList entry by passing it to the row's CityStationItem, which every row object must
 * carry.
 */
using FF.Event;
using FF.Event.Observable;
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View;

/**
 * 城池 驻军 组件
 * 
 */
class CityStationPanel : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICityStationPanel.cs

    [SerializeField]Text title;

    [SerializeField]ScrollViewPanel scrollPanel;

    public void BindData(CityStationViewData vd)
    {
      this.title.BindText((IOV<string>) vd.TitleText);
      this.scrollPanel.BindData<CityStationItemViewData>(vd.CityStationList.DataList, (Action<GameObject, CityStationItemViewData>) ((obj, _vd) => obj.GetComponent<CityStationItem>().BindData(_vd)));
    }
    #endregion
}
