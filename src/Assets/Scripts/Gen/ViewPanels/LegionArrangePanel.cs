/*
 * Fills the legion arrangement dialog: an info line bound to view data and three job-transfer
 * buttons, each enabled by its own flag and labelled with a fixed legion position name.
 */
using System;
using FF.Unity;
using Assets.Src.Core.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionArrangePanel
/// </summary>
class LegionArrangePanel : MonoBehaviour
{
    [SerializeField]
    Text infoText;
    [SerializeField]
    Text jobBtn1Text;
    [SerializeField]
    Text jobBtn2Text;
    [SerializeField]
    Text jobBtn3Text;
    [SerializeField]
    Button jobBtn1;
    [SerializeField]
    Button jobBtn2;
    [SerializeField]
    Button jobBtn3;
    public void BindData(Assets.Src.SG.M.MLegion.View.LegionArrangeViewData viewData) {
        infoText.BindText(viewData.Info);
        jobBtn1.BindInteractable(viewData.CanTransfer1);
        jobBtn2.BindInteractable(viewData.CanTransfer2);
        jobBtn3.BindInteractable(viewData.CanTransfer3);
        // Button slots map to positions by index: button 1 is vice chief, 2 is captain and 3 is
        // elite, and CanTransfer1 to CanTransfer3 follow that same order, so reordering either
        // side breaks the match.
        jobBtn1Text.text = Assets.Src.SG.Server.Enum.LegionPosition.VICE_CHIEF.GetLegionPositionName();
        jobBtn2Text.text = Assets.Src.SG.Server.Enum.LegionPosition.CAPTAIN.GetLegionPositionName();
        jobBtn3Text.text = Assets.Src.SG.Server.Enum.LegionPosition.ELITE.GetLegionPositionName();
    }
}
