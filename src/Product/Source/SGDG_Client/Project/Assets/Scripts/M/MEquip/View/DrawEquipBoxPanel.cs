/*
 * Binds one treasure box's view data to its UI: its texts, the visibility of the purple-gain
 * hints, layout spacing, the quality list and the free or cost text. UpdateQuality is the per-row
 * callback given to the quality ListPanel.
 */
using Assets.Src.SG.M.MDrawEquip.View;
using UnityEngine;
using UnityEngine.UI;


class DrawEquipBoxPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text gainAwardTip;

    [SerializeField]
    private Text needTimeDesc;

    [SerializeField]
    private Text freeDesc;

    [SerializeField]
    private Text costDesc;

    [SerializeField]
    private Image needTimeDescSprite;

    [SerializeField]
    private Image gainPurpleWordSprite;

    public ListPanel qualityList;

    public HorizontalOrVerticalLayoutGroup layoutGroup;

    public void BindData(DrawEquipBoxViewData vd)
    {
        // Stores the view data on the object's visual element. The view's click handler for
        // "DrawEquipItemPanel" later reads it back to learn which box was clicked.
        gameObject.GetVisualElement().Data = vd;
        // Copies the cost item ID once from its current value instead of binding it, so the ID has
        // to be set before BindData runs.
        gameObject.GetComponent<FuncPromptPanel>().GoodsItemID = vd.CostGoodsItemID.Value;
        title.BindText(vd.Title);
        gainAwardTip.BindText(vd.GainAwardTip);
        needTimeDesc.BindText(vd.NeedTimes);
        needTimeDesc.gameObject.BindActive(vd.ShowGainPurpleNeedTimes);
        // Either sprite may be unassigned in a box prefab. The null checks skip binding for any
        // that are absent.
        if (needTimeDescSprite.IsNotNull())
        {
            needTimeDescSprite.gameObject.BindActive(vd.ShowGainPurpleNeedTimes);
        }
        
        if (gainPurpleWordSprite.IsNotNull())
        {
            gainPurpleWordSprite.gameObject.BindActive(vd.ShowGainPurpleDesc);
        }

        
        layoutGroup.BindSpacing(vd.Gap);
        qualityList.BindData<DrawEquipQualityViewData>(vd.QualityList.DataList, UpdateQuality);
        freeDesc.BindText(vd.FreeDesc);
        costDesc.BindText(vd.CostStr);
       
    }

    private void UpdateQuality(GameObject obj, object vd)
    {
        obj.GetComponent<DrawEquipQualityPanel>().BindData((DrawEquipQualityViewData)vd);
    }
}
