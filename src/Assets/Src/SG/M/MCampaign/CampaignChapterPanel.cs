/*
 * Binds one campaign chapter's view data onto its UI widgets. BindData pushes each value into a
 * text, icon, star list or button. The Opened flag decides what shows: the open-condition text and
 * lock icon are bound through BindUnActive, while the star count, star list and button
 * interactability follow Opened directly. CanChallenge and CanGainReward drive the
 * challenge-condition text and the reward box the same way.
 */
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

internal class CampaignChapterPanel : MonoBehaviour
{
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text conditionDesc;
    [SerializeField]
    private Text openDesc;
    [SerializeField]
    private GameObject passedIcon;
    [SerializeField]
    private GameObject lockIcon;
    [SerializeField]
    private Text starNumText;
    [SerializeField]
    private StarListPanel starlistPanel;
    [SerializeField]
    private Image rewardBox;
    [SerializeField]
    private Button chapterBg;

    public void BindData(CampaignChapterViewData vd)
    {
        // Stores the chapter data on this object's UIVisualElement, so the element carries which
        // chapter it shows. The object must have that component, or this line throws before any
        // widget is bound.
        base.gameObject.GetComponent<UIVisualElement>().Data = vd;
        this.nameText.BindText<string>(vd.Name);
        this.conditionDesc.BindText<string>(vd.ChallengeConditionDesc);
        this.conditionDesc.gameObject.BindUnActive(vd.CanChallenge);
        this.rewardBox.BindActive(vd.CanGainReward);
        this.openDesc.BindText<string>(vd.OpenConditonDesc);
        this.openDesc.gameObject.BindUnActive(vd.Opened);
        this.passedIcon.BindActive(vd.Passed);
        this.lockIcon.BindUnActive(vd.Opened);
        this.starNumText.BindText<string>(vd.StarNumStr);
        this.starlistPanel.BindData(vd.StarListVd);
        this.starNumText.gameObject.BindActive(vd.Opened);
        this.starlistPanel.gameObject.BindActive(vd.Opened);
        this.chapterBg.BindInteractable(vd.Opened);
        this.chapterBg.GetComponent<Icon>().BindName(vd.SpriteName, false);
    }
}
