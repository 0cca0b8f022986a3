/*
 * Binds one build-list row, so that its icon sprite name and two texts track the row's
 * observables.
 */
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.System.Visual;

class BuildingBuildItem : MonoBehaviour
{
    public Image icon;
    public Text nameText;
    public Text timeText;
    public UIEventCatcher infoBtnCatcher;
    public UIEventCatcher buildBtnCatcher;

    public void BindData(BuildingBuildItemViewData vd)
    {
        icon.BindSpriteName(vd.IconName);
        nameText.BindText(vd.Name);
        timeText.BindText(vd.Time);
        
        // Both catchers carry the same row data, so the info and build handlers know which row was
        // clicked.
        infoBtnCatcher.Data =
        buildBtnCatcher.Data = vd;
    }

}
