/*
 * Binds an ItemGridViewData to a cell: background, icon, right label, stars, red point and an
 * optional quality effect. With showEffect set, the effect is a clone of a prototype IconEffect
 * whose sprite sheet follows EffectValue; otherwise the prototype is hidden. IconEffect picks its
 * sheet by a 1-based value and hides itself when that sheet has no sprites.
 */
using FF.Unity.Visula;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.Grid;


public class IconEffect : MonoBehaviour
{
    [SerializeField]
    private List<FFSpriteSheet> sheetList;
    [SerializeField]
    private FFUISpriteAnime effect;
    private int effectValue;

    public int EffectValue
    {
        set
        {
            effectValue = value;
            // EffectValue has to lie between 1 and the sheet count; 1 selects the first sheet.
            FFSpriteSheet sheet = sheetList[effectValue - 1];
            if (sheet.SpriteCount > 0) {
                effect.SpriteSheet = sheet;
            } else {
                gameObject.SetActive(false);
            }
        }
        get {
            return effectValue;
        }
    }
}

internal class ItemGrid : MonoBehaviour {
    [SerializeField]
    private IconEffect effectProto;
    [SerializeField]
    private Icon icon;
    [SerializeField]
    private GameObject redPoint;
    [SerializeField]
    private Image leftBg;
    [SerializeField]
    private Text leftText;
    [SerializeField]
    private Image rightBg;
    [SerializeField]
    private Text rightText;
    [SerializeField]
    private StarListPanel star;
    [SerializeField]
    private bool showEffect = false;
    private IconEffect effect;

    private int times = 0;
    void Update() {
        times++;
        // Only the first frame resizes the clone, scaling it by the cell's size over 112: a
        // 224-wide cell doubles the prototype's width.
        if (times < 2 && effectProto.IsNotNull() && showEffect)
        {
            Vector2 v2 = effectProto.GetRectTrans().sizeDelta;
            v2.x = v2.x * this.GetRectTrans().rect.width / 112;
            v2.y = v2.y * this.GetRectTrans().rect.height / 112;
            effect.GetRectTrans().sizeDelta = v2;
        }
    }

    public void BindData(ItemGridViewData viewData)
    {
        GetComponent<Image>().BindSpriteName(viewData.BgName);
        icon.BindName(viewData.IconName, false);
        icon.gameObject.BindActive(viewData.ShowIcon);
        rightBg.BindSpriteName(viewData.RightDescBg);
        rightBg.gameObject.BindActive(viewData.HasRightDesc);
        rightText.BindText(viewData.RightDesc);
        if (star.IsNotNull())
        {
            star.BindData(viewData.Star);
        }
        if (redPoint.IsNotNull()) {
            redPoint.BindActive(viewData.ShowRedPoint);
        }
        if (showEffect)
        {
            if (effectProto.IsNotNull()) {
                effect = effectProto.Clone().AddGOTo(gameObject);
                effect.gameObject.ToTop();
                effect.gameObject.BindActive(viewData.ShowEffect);
                effect.Bind(viewData.EffectValue, (effectValue) => {
                    effect.EffectValue = effectValue.Value;
                });
            }
        }
        else if (effectProto.IsNotNull()) {
            effectProto.SetActive(false);
        }
        // The catcher gets the grid data. Wrappers such as AwardGrid overwrite it afterward with
        // their own data.
        UIEventCatcher c = GetComponent<UIEventCatcher>();
        c.Data = viewData;
        // The left label is always hidden here, whatever HasLeftDesc holds.
        leftBg.gameObject.SetActive(false);
    }
}
