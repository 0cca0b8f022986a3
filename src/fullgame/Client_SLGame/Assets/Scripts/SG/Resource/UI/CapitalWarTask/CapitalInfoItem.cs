using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds one capital row's icon, name, three info lines and operation button to its view data. It
/// also stores that view data on the operation button's catcher and on the icon's catcher, so click
/// handlers can read the row through GetData.
/// </summary>
class CapitalInfoItem : MonoBehaviour
{
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text infoText1;
    [SerializeField]
    private Text infoText2;
    [SerializeField]
    private Text infoText3;
    [SerializeField]
    private UIEventCatcher operaitonBtn;
    [SerializeField]
    private Text operaitonBtnText;
    public void BindData(CapitalItemViewData viewData)
    {
        icon.BindSpriteName(viewData.IconName);
        nameText.BindText(viewData.Name);
        infoText1.BindText(viewData.OccupyText);
        infoText2.BindText(viewData.JoinedText);
        infoText3.BindText(viewData.LegionJoinedText);
        // The operation button is shown or hidden by ShowOperationBtn.
        operaitonBtn.gameObject.BindActive(viewData.ShowOperationBtn);
        operaitonBtnText.BindText(viewData.OperationBtnText);
        operaitonBtn.Data = viewData;
        // The icon must carry a UIEventCatcher, or GetComponent returns null and this line throws.
        icon.GetComponent<UIEventCatcher>().Data = viewData;
    }
}
