/*
 * Binds a player detail panel to PlayerDetailItemViewData in a single BindData call. Icon, texts,
 * gender icons, experience and energy bars, the VIP digit list, rename button visibility and
 * soldier count each go to their own component.
 */
using Assets.Src.SG.System;
using UnityEngine;
using UnityEngine.UI;

class PlayerDetailItemPanel : MonoBehaviour
{
    [SerializeField]
    private ItemGrid playerIcon;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Image male;
    [SerializeField]
    private Image female;
    [SerializeField]
    private Text pos;

    public Text levelText;
    public Text unionText;
    public Text honourText;
    public Text energyText;
    public Text powerText;
    public Text titleText;
    public Text idText;

    public ProgressBarPanel expBar;
    public ProgressBarPanel energyBar;

    [SerializeField]
    private ListPanel vipNumList;
    /// <summary>
    /// Static item builder shared by every instance for vipNumList. Each list element gets a
    /// SpriteText icon named "vip" plus the element's string, so "3" gives "vip3". The element's
    /// GameObject must carry a SpriteText component.
    /// </summary>
    static System.Action<GameObject, string> dph = (GameObject obj, string level) =>
    {
        obj.GetComponent<SpriteText>().UpdateIcon("vip" + level, true);
    };

    [SerializeField]
    private Button changeNameBtn;

    [SerializeField]
    private Text soldierNumText;

    public void BindData(Assets.Src.SG.M.MPlayer.View.PlayerDetailItemViewData viewData)
    {
        playerIcon.BindData(viewData);
        nameText.BindText(viewData.PlayerName);
        // Both gender icons follow the single IsMale flag: the male icon through BindActive and
        // the female icon through BindUnActive.
        male.gameObject.BindActive(viewData.IsMale);
        female.gameObject.BindUnActive(viewData.IsMale);
        pos.BindText(viewData.Pos);
        levelText.BindText(viewData.PlayerLevelInfo);
        unionText.BindText(viewData.UnionStr);
        honourText.BindText(viewData.HonourStr);
        energyText.BindText(viewData.EnergyStr);
        powerText.BindText(viewData.PowerStr);
        titleText.BindText(viewData.TitleStr);
        idText.BindText(viewData.IDStr);
        expBar.BindData(viewData.ExpBar);
        energyBar.BindData(viewData.EnergyBar);
        vipNumList.BindData(viewData.VIPLevel, dph);
        changeNameBtn.BindActive(viewData.ShowChangeNameBtn);
        soldierNumText.BindText(viewData.SoldierStr);
    }
}
