/*
 * Draws the capital tile. After the base PlaceVisual binding, it picks the tile sprite by name,
 * scales it, and writes a localized description naming the legion and the capital.
 */
using System.Collections.Generic;
using System;
using FF.Common;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.Domain;

/**
 * 主城地块组件
 * 
 */
class CapitalPlaceVisual : PlaceVisual
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICapitalPlaceVisual.cs

    [SerializeField]Image image;

    [SerializeField]List<Sprite> sprites;

    [SerializeField]Text label;

    public override PlaceType PlaceType {
        get { return PlaceType.CAPITAL; }
    }

    public override void BindData(PlaceViewData vd)
    {
      base.BindData(vd);
      CapitalPlaceViewData capitalPlaceVD = (CapitalPlaceViewData) vd;
      // Takes the first sprite whose name equals ImageName. If no sprite matches, the image's
      // sprite is set to null.
      Optional<Sprite> optional = this.sprites.Stream<Sprite>().Filter((
        (i) => ((UnityEngine.Object) i).name == capitalPlaceVD.ImageName.Value)).GetFirst();
      if (optional.HasValue)
        this.image.sprite = optional.Value;
      else
        this.image.sprite = (Sprite) null;
      ((MonoBehaviour) this.image).gameObject.SetScale(new Vector3((float) capitalPlaceVD.ImageScale, (float) capitalPlaceVD.ImageScale, 1f));
      // The homeland legion name is preferred. When it is blank, the holder legion name from the
      // capital place's model is used instead.
      string str = capitalPlaceVD.Homeland.LegionName.Value;
      if (str.IsBlank())
        str = capitalPlaceVD.CapitalPlace.Value.Model.HolderLegionName;
      this.label.text = "WORLD_CAPITAL_DESC".GetLan().Formatx((object) str, (object) capitalPlaceVD.Name.Value);
    }
    #endregion
}
