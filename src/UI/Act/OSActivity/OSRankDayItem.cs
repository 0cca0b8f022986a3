/*
 * Binds one day button in the rank panel: its day sprite, its select marker and its function
 * prompt type. The view data is stored on the button's own GameObject.
 */
using Assets.Src.SG.M.MActivity.View.OSActivity;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSRankDayItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText day;
    [SerializeField]
    private GameObject selectImg;
    [SerializeField]
    private FuncPromptPanel funcPromptPanel;

    public void BindData(OSRankDayItemVD vd)
    {
        day.BindData(vd.DayImgName, true);
        selectImg.BindActive(vd.Selected);
        gameObject.GetVisualElement().Data = vd;
        funcPromptPanel.BindFuncPromptType(vd.FPType);
    }
}
