/*
 * Binds a reward box widget to its CampaignBoxViewData: star text, the unopened or opened
 * background by Gained, the effect by CanGain, and the data stored on its visual element for click
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCampaignMap.Map;
using Assets.Src.SG.System.Visual;

class CampaignBoxPanel : MonoBehaviour
{
    [SerializeField]
    Text starNum;
    [SerializeField]
    Image unopenBg;
    [SerializeField]
    Image openBg;
    [SerializeField]
    GameObject effect;
    public void BindData(CampaignBoxViewData vd)
    {
        DataBindingExtensions.BindText(starNum, vd.StarNumStr);
        gameObject.GetVisualElement().Data = vd;
        unopenBg.BindUnActive(vd.Gained);
        openBg.BindActive(vd.Gained);
        effect.BindActive(vd.CanGain);
    }
}
