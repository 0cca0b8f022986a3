/*
 * Drives the main equipment panel. BindData fills the character name and icon, page visibility,
 * the equipment slots, power and ability list, and two button captions. OnEnable starts a
 * repeating pulse on the left and right arrow buttons with two DOTween sequences. OnDisable kills
 * both sequences and clears the fields, so each enable begins a fresh pair of tweens.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.M.MIcon;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class EquipPanel : MonoBehaviour
{
    public Icon armStoreIcon;
    public Text nameText;
    public ListPanel pagePanel;
    /// <summary>
    /// Slot objects are indexed in step with viewData.EquipItemList, which EquipViewData fills with
    /// 8 entries. This list can hold at most 8 objects, or the indexing in BindData throws.
    /// </summary>
    public List<GameObject> equipItemList;

    public Text powerInfoText;
    public ListPanel abilityDescPanel;

    public Text exploreBtnText;
    public Text strogaBtnText;

    public GameObject leftBtn;
    public GameObject rightBtn;

    /// <summary>
    /// These stay null until OnEnable runs and are reset to null in OnDisable.
    /// </summary>
    private Sequence leftSequence;
    private Sequence rightSequence;

    public void OnEnable()
    {
        // The scale is copied from the left button and its z is kept, so both buttons share that z
        // value.
        var scale = leftBtn.GetRectTrans().localScale;
        scale.x = 1.0f;
        scale.y = 1.0f;
        leftBtn.GetRectTrans().localScale = scale;
        rightBtn.GetRectTrans().localScale = scale;
        // Both buttons reset to scale 1 first, so a pulse cut off by an earlier disable never
        // leaves a button enlarged.
        leftSequence = DOTween.Sequence();
        rightSequence = DOTween.Sequence();
        scale.x = 1.12f;
        scale.y = 1.12f;
        // Vector3 is a value type, so DOScale captures 1.12 here, and the later change back to 1.0
        // does not alter this tween.
        leftSequence.Append(leftBtn.GetRectTrans().DOScale(scale, 0.4f));
        rightSequence.Append(rightBtn.GetRectTrans().DOScale(scale, 0.4f));
        scale.x = 1.0f;
        scale.y = 1.0f;
        // One cycle grows to 1.12 over 0.4 s and shrinks back to 1.0 over 0.3 s, 0.7 s in all.
        // SetLoops(-1) repeats it until killed.
        leftSequence.Append(leftBtn.GetRectTrans().DOScale(scale, 0.3f)).SetLoops(-1);
        rightSequence.Append(rightBtn.GetRectTrans().DOScale(scale, 0.3f)).SetLoops(-1);
    }

    public void OnDisable()
    {
        if (leftSequence.IsNotNull())
        {
            // Kill(false) stops the tween without jumping it to its end value. Nulling the field
            // stops a second disable from killing it again.
            leftSequence.Kill(false);
            leftSequence = null;
        }

        if (rightSequence.IsNotNull())
        {
            rightSequence.Kill(false);
            rightSequence = null;
        }
    }

    public void BindData(EquipViewData viewData)
    {
        armStoreIcon.BindName(viewData.IconName);
        nameText.BindText(viewData.Name);
        // Each page item shows or hides its first child according to the matching bool in
        // VisibleList, while the page item itself stays active.
        pagePanel.BindData(viewData.ContentVisible.VisibleList, (item, data) =>
        {
            var content = item.GetChildAt(0);
            content.BindActive(data);
        });
        for (int i = 0; i < equipItemList.Count; i++)
        {
            var equipItem = equipItemList[i].GetComponent<EquipItem>();
            // Slot i is bound to entry i, so the order of equipItemList in the prefab fixes which
            // data each slot shows.
            equipItem.BindData(viewData.EquipItemList[i]);
        }

        powerInfoText.BindText(viewData.Power);
        // Each ability row needs an IconDescPanel component to take one IconDescViewData.
        abilityDescPanel.BindData(viewData.AbilityDescList.DataList,
            (item, data) => { item.GetComponent<IconDescPanel>().BindData(data); });

        //bind description
        exploreBtnText.text = $"EQUIP_EQUIPVIEW_EXPLORE_BTN".GetLan();
        strogaBtnText.text = $"EQUIP_EQUIPVIEW_STORAGE_BTN".GetLan();
    }
}
