/*
 * Binds one day tab: its day sprites, its select marker and its function prompt type. The view
 * data is stored on the item's own GameObject.
 */
using Assets.Src.SG.M.MActivity.View.OSActivity;
using UnityEngine;
using UnityEngine.UI;

class OSActivityDayItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText day;
    [SerializeField]
    private SpriteText selectDay;
    [SerializeField]
    private GameObject selectImg;
    [SerializeField]
    private FuncPromptPanel funcPromptPanel;
     
    public void BindData(OSActivityDayItemVD vd)
    {
        // Both sprite texts are optional in the prefab, so each one is bound only when IsNotNull
        // passes and is skipped otherwise.
        if (day.IsNotNull())
        {
            day.BindData(vd.DayStr, true);
        }

        if(selectDay.IsNotNull())
        {
            selectDay.BindData(vd.SelectDayStr, true);
        }

        selectImg.BindActive(vd.ShowSelect);
        funcPromptPanel.BindFuncPromptType(vd.FPType);
    
        gameObject.GetVisualElement().Data = vd;
    }
}
