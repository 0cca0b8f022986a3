/*
 * Binds the main draw screen to DrawEquipViewData and animates the ring of box panels. boxList and
 * typeList are parallel lists: the box at index i shows the type at index i. When SelectSignal
 * fires, SelectBox rotates the order so the chosen box comes first, then moves every box to the
 * slot of its new position. posList, scaleList and alphaList are indexed by slot, so each needs at
 * least as many entries as boxList. The reward effect follows ShowRewardEffect and restarts each
 * time it is shown.
 */
using Assets.Src.SG.M.MDrawEquip.View;
using Assets.Src.SG.Server.Enum;
using DG.Tweening;
using FF.Event.Observable;
using FF.Unity.Visula;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


class DrawEquipPanel : MonoBehaviour
{
    public List<DrawEquipBoxPanel> boxList;

    public List<TreasureBoxType> typeList;

    public Text leftResDesc;

    public Text oneCostDesc;

    public Text nineCostDesc;

    public Text showEquipBtnText;

    public Text oneTimeBtnText;

    public Text nineTimeBtnText;

    public Text freeBtnText;

    public Text freeNumText;

    public Button freeBtn;

    public Button oneTimeBtn;

    public Button nineTimeBtn;

    /// <summary>
    /// Tween length in seconds for the scale and position moves in MoveBoxPanel.
    /// </summary>
    public float duration = 0.3f;

    public List<Vector2> posList;

    public List<float> scaleList;

    public List<float> alphaList;

    [SerializeField]
    private DrawEquipRewardPanel rewardPanel;

    [SerializeField]
    private FFUISpriteAnime rewardEffect;

    public void BindData(DrawEquipViewData vd)
    {               
        // Each type's box is found with IndexOf. A duplicate type in typeList would always resolve
        // to its first index.
        typeList.ForEach((type) =>
        {
            boxList[typeList.IndexOf(type)].BindData(vd.GetBoxVD(type));
        });

        leftResDesc.BindText(vd.LeftResDesc);
        oneCostDesc.BindText(vd.OneTimeCost);
        nineCostDesc.BindText(vd.NineTimeCost);
        showEquipBtnText.BindText(vd.ShowEquipBtnText);
        oneTimeBtnText.BindText(vd.DrawOneTimeBtnText);
        nineTimeBtnText.BindText(vd.DrawNineTimeBtnText);
        freeBtnText.BindText(vd.FreeBtnText);
        freeBtn.gameObject.BindActive(vd.ShowFreeBtn);
        oneTimeBtn.gameObject.BindActive(vd.ShowOneTimeBtn);
        oneCostDesc.gameObject.BindActive(vd.ShowOneTimeBtn);
        nineCostDesc.gameObject.BindActive(vd.ShowNineTimeBtn);
        nineTimeBtn.gameObject.BindActive(vd.ShowNineTimeBtn);
        freeNumText.BindText(vd.FreeNumStr);
        vd.SelectSignal.OnTrigger.AddHandler(SelectBox);
        rewardPanel.BindData(vd.RewardViewData);
        // Hiding only deactivates the effect. Showing activates it, then calls Stop before Play so
        // a repeated show restarts the animation instead of continuing it.
        vd.ShowRewardEffect.OnTrigger.AddHandler((source, show) =>
        {
            rewardEffect.gameObject.SetActive(show);
            if (show)
            {
                rewardEffect.Stop();
                rewardEffect.Play(0f);
            }
        });  
    }

    /// <summary>
    /// Rotates the boxes so the selected one takes slot 0 and the rest follow in wrapped order. For
    /// example, with four boxes and the selected type at index 2, the order becomes boxes 2, 3, 0,
    /// 1, moving into slots 0, 1, 2, 3 respectively.
    /// </summary>
    private void SelectBox(ObsSignal<TreasureBoxType> selectSignal, TreasureBoxType type)
    {
        int boxIndex = typeList.IndexOf(type);

        List<DrawEquipBoxPanel> list = new List<DrawEquipBoxPanel>();

        for (int i = boxIndex; i < boxList.Count; i++)
        {
            if (i == boxIndex)
            {
                // Only the selected box has ToTop called on it.
                boxList[i].gameObject.ToTop();
            }

            list.Add(boxList[i]);
        }

        // Adds the boxes that came before the selection after the tail, which wraps them around to
        // the end.
        for (int i = 0; i < boxIndex; i++)
        {
            list.Add(boxList[i]);
        }

        for (int i = 0; i < list.Count; i++)
        {
            MoveBoxPanel(list[i], i);
        }

    }

    /// <summary>
    /// Scale and anchored position tween over duration, while alpha is set at once. The box object
    /// needs a CanvasGroup component.
    /// </summary>
    private void MoveBoxPanel(DrawEquipBoxPanel box, int index)
    {
        box.gameObject.GetRectTrans().DOScale(scaleList[index], duration);
        box.gameObject.GetRectTrans().DOAnchorPos(posList[index], duration);
        box.gameObject.GetComponent<CanvasGroup>().alpha =
        alphaList[index];
    }


}
