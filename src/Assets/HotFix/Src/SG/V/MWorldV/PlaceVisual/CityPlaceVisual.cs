/*
 * Draws a city tile. After the base PlaceVisual binding, it hooks the name, level text, protection
 * flag, boom sprite lerp and ruin flag to the CityPlaceViewData observables.
 */
using FF.Event.Observable;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.System.Visual;

/**
 * 城池地块组件
 * 
 */
class CityPlaceVisual : PlaceVisual
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICityPlaceVisual.cs

    [SerializeField]Text cityName;

    [SerializeField]Text cityLevel;

    [SerializeField]GameObject protectingFlag;

    [SerializeField]SpriteLerp boom;

    [SerializeField]UIEventCatcher ruinFlag;

    public override PlaceType PlaceType {
        get { return PlaceType.CITY; }
    }

    public override void BindData(PlaceViewData vd)
    {
      base.BindData(vd);
      CityPlaceViewData placeVd = (CityPlaceViewData) vd;
      this.cityName.BindText((IOV<string>) placeVd.Name);
      this.cityLevel.BindText((IOV<string>) placeVd.LevelFormat);
      this.protectingFlag.BindActive((IOV<bool>) placeVd.Protecting);
      this.boom.BindSpriteLerp(placeVd.BoomLerp);
      ((Component) this.ruinFlag).BindActive((IOV<bool>) placeVd.IsRuin);
      // The ruin flag's catcher carries the view data, so whatever handles its events can reach
      // this city's data.
      this.ruinFlag.Data = (object) placeVd;
    }
    #endregion
}
