/*
 * Binds the draw-result popup. Its visibility follows Show, the award list is filled row by row
 * through UpdateFunc, and the button labels and costs bind to their texts. The nine-draw button
 * and its cost text share the ShowNineBtn flag, so they appear and hide together.
 */
using Assets.Src.SG.M.MDrawEquip.View;
using UnityEngine;
using UnityEngine.UI;

class DrawEquipRewardPanel : MonoBehaviour
{
    public ListPanel listPanel;

    public Text quitBtnText;

    public Text drawAgainText;

    public Text drawNineText;

    public Text oneCostText;

    public Text nineCostText;

    public Button nineBtn;

    public void BindData(DrawEquipRewardViewData vd)
    {
        gameObject.BindActive(vd.Show);
        listPanel.BindData<DrawEquipAwardViewData>(vd.AwardList.DataList, UpdateFunc);
        quitBtnText.BindText(vd.QuitBtnText);
        drawAgainText.BindText(vd.OneBtnText);
        drawNineText.BindText(vd.NineBtnText);
        oneCostText.BindText(vd.OneCostText);
        nineCostText.BindText(vd.NineCostText);
        nineCostText.gameObject.BindActive(vd.ShowNineBtn);
        nineBtn.gameObject.BindActive(vd.ShowNineBtn);
    }

    private void UpdateFunc(GameObject obj, object vd)
    {
        obj.GetComponent<DrawEquipAwardPanel>().BindData((DrawEquipAwardViewData)vd);
    }
}
