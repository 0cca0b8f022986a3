/*
 * Binds the capital attack list panel: title, button captions, a no-station notice and the scroll
 * list of attack rows. The scroll view binds each row through UpdateAttackItem. The panel's check
 * button, attack button and notice each have their own visibility flag, and both buttons carry the
 * whole list's view data.
 */
using UnityEngine;
using UnityEngine.UI;

using FF;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld.View.Capital;

internal class CapitalAttackListPanel : MonoBehaviour
{
    [SerializeField] private Text title;
    [SerializeField] private ScrollViewPanel scrollViewPanel;
    [SerializeField] private Text checkBtnText;
    [SerializeField] private Text attackBtnText;
    [SerializeField] private Text noStationDescText;
    [SerializeField] private Button checkBtn;
    [SerializeField] private Button attackBtn;

    public void BindData(CapitalAttackListVD vd)
    {
        title.BindText(vd.Title);

        checkBtnText.BindText(vd.CheckBtnText);
        attackBtnText.BindText(vd.AttackBtnText);
        noStationDescText.BindText(vd.NoStationDesc);

        scrollViewPanel.BindData(vd.AttackList.DataList, UpdateAttackItem);

        checkBtn.BindActive(vd.ShowCheckBtn);
        attackBtn.BindActive(vd.ShowAttackBtn);
        noStationDescText.gameObject.BindActive(vd.ShowNoStationDesc);

        checkBtn.GetVisualElement().Data = vd;
        attackBtn.GetVisualElement().Data = vd;
    }

    /// <summary>
    /// Expects each row object to carry a CapitalAttackItem component.
    /// </summary>
    private void UpdateAttackItem(GameObject obj, CapitalAttackItemVD vd)
    {
        obj.GetComponent<CapitalAttackItem>().BindData(vd);   
    }
}
