/*
 * Unity component that wires the gain-general panel to its view data. The award panel binds to the
 * award data, the effect image and soul text have their visibility bound to ShowFinish, and the
 * text follows SoulDesc.
 */
using Assets.Src.SG.M.MCommon.GainGeneral.View;
using Assets.Src.SG.M.MPackages.Domain;
using UnityEngine;
using UnityEngine.UI;

class CommonGainGeneralPanel : MonoBehaviour
{
    [SerializeField]
    ShowAwardPanel awardPanel;

    [SerializeField]
    Text soulDesc;

    [SerializeField]
    Image effect;

    public void BindData(CommonGainGeneralViewData vd)
    {
        awardPanel.BindData(vd.ShowAward);
        
        effect.BindActive(vd.ShowAward.ShowFinish);

        soulDesc.BindActive(vd.ShowAward.ShowFinish);
        soulDesc.BindText(vd.SoulDesc);
    }
}
