/*
 * Binds one selectable award cell in the detail popup. It toggles the select marker, fills the
 * AwardGrid and stores the view data on the cell itself.
 */
using Assets.Src.SG.M.MActivity.View.OSActivity;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSActivityDetailAwardItem : MonoBehaviour
{
    [SerializeField]
    private GameObject selectImg;
    [SerializeField]
    private AwardGrid award;

    public void BindData(OSActivityDetailAwardVD vd)
    {
        selectImg.BindActive(vd.Selected);
        award.BindData(vd.Award);
        gameObject.GetVisualElement().Data = vd;
    }
}
