/*
 * Fills one row of the capital attack list: head icon, name, power, hold text, button captions and
 * rank. The check and attack buttons share the ShowBtn visibility flag, and the rank follows
 * ShowRank. Both buttons carry the row's view data, so a click handler can tell which row was
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;

using FF;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld.View.Capital;

internal class CapitalAttackItem : MonoBehaviour
{
    [SerializeField] private Image headIcon;
    [SerializeField] private Text nameText;
    [SerializeField] private Text powerText;
    [SerializeField] private Text holdText;
    [SerializeField] private Text checkBtnText;
    [SerializeField] private Text attackBtnText;
    [SerializeField] private SpriteText rank;
    [SerializeField] private Button checkBtn;
    [SerializeField] private Button attackBtn;

    public void BindData(CapitalAttackItemVD vd)
    {
        headIcon.BindSpriteName(vd.HeadIconName);
        nameText.BindText(vd.Name);
        powerText.BindText(vd.Power);
        holdText.BindText(vd.HoldDesc);

        checkBtnText.BindText(vd.CheckBtnText);
        attackBtnText.BindText(vd.AttackBtnText);

        rank.BindData(vd.Rank, true);

        checkBtn.BindActive(vd.ShowBtn);
        attackBtn.BindActive(vd.ShowBtn);
        rank.gameObject.BindActive(vd.ShowRank);

        checkBtn.GetVisualElement().Data = vd;
        attackBtn.GetVisualElement().Data = vd;
    }
}
