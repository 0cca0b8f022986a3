/*
 * Fills the challenge pop-up panel from CampaignMapChallengeViewData. BindData clones a formation
 * panel into the container, scales and offsets it, and binds the formation, texts and star list.
 * AddPointPos forwards formation point positions to that clone. For this reason, AddPointPos only
 * works after BindData has created mFormPanel.
 */
using Assets.Src.SG.M.MCampaignMap.Challenge;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.Server.Enum;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

internal class CampaignMapChallengePanel : MonoBehaviour
{
    public Text title;
    public Text rewardTitle;
    public Text rewardDesc;
    public Text markTitle;
    public Text markDesc;
    public StarListPanel starList;
    public GameObject markImage;
    public GameObject handUpBtn;
    public Text legInfoText;
    [SerializeField]
    private Text costText;
    [SerializeField]
    private Text powerText;
    [SerializeField]
    private GameObject formContainer;
    [SerializeField]
    private GameObject formPanelGO;
    private FormPanel mFormPanel;

    public void AddPointPos(FormIndex index, Vector3 pos)
    {
        this.mFormPanel.AddPointPos(index, pos);
    }

    public void BindData(CampaignMapChallengeViewData vd)
    {
        // Builds a new FormPanel from the template on every call. It is placed 80 units down at
        // 0.8 scale inside the container.
        this.mFormPanel = formPanelGO.Clone().AddTo(this.formContainer, true).GetComponent<FormPanel>();
        this.mFormPanel.gameObject.GetRectTrans().anchoredPosition = new Vector3(0f, -80f);
        this.mFormPanel.gameObject.GetRectTrans().localScale = new Vector2(0.8f, 0.8f);
        this.mFormPanel.BindData(vd.FormVD);
        this.title.BindText<string>(vd.Title);
        this.rewardTitle.BindText<string>(vd.RewardTitle);
        this.rewardDesc.BindText<string>(vd.RewardDesc);
        this.markTitle.BindText<string>(vd.MarkTitle);
        this.starList.BindData(vd.LevelViewData.StarListVd);
        // In legion mode, the star list, mark image and hang-up button are bound through
        // BindUnActive, while the mark description and legion info text are bound through
        // BindActive.
        this.starList.gameObject.BindUnActive(vd.LegionCampaign);
        this.markImage.BindUnActive(vd.LegionCampaign);
        this.handUpBtn.BindUnActive(vd.LegionCampaign);
        this.markDesc.BindText<string>(vd.MarkDesc);
        this.legInfoText.BindText<string>(vd.LegInfo);
        this.markDesc.gameObject.BindActive(vd.LegionCampaign);
        this.legInfoText.gameObject.BindActive(vd.LegionCampaign);
        this.costText.BindText<string>(vd.CostText);
        this.powerText.BindText<string>(vd.PowerText);
    }
}
