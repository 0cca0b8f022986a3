/*
 * Binds one limited-time offer row: name, description, time text and a go button.
 */
using Assets.Src.SG.M.MActivity.View.LimitTime;
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityLimitTimeItemPanel : MonoBehaviour
{
    [SerializeField]
    private Text Name;

    [SerializeField]
    private Text detailDesc;

    [SerializeField]
    private Text timeDesc;

    [SerializeField]
    private Button goBtn;

    [SerializeField]
    private Text btnText;

    public void BindData(ActivityLimitTimeItemViewData vd)
    {
        Name.BindText(vd.Name);
        detailDesc.BindText(vd.DetailDesc);
        timeDesc.BindText(vd.TimeDesc);

        // Stores the row's view data on the go button, so code reading the button's Data gets this
        // row; the button caption is the same localised text for every row.
        goBtn.GetVisualElement().Data = vd;

        // 分页按钮文案
        btnText.text = "ACTIVITY_LIMIT_TIME_BTN_TEXT".GetLan();
    }
}
