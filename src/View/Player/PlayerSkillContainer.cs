/*
 * Binds the skill tab: a scrolling skill list whose rows bind through PlayerSkillItem, the skill
 * reset coin text and the skill book count text.
 */
using Assets.Src.SG.M.MPlayer.View;
using UnityEngine;
using UnityEngine.UI;

internal class PlayerSkillContainer : MonoBehaviour
{
    public ScrollViewPanel scrollView;
    public Image coinIcon;
    public Text coinText;
    public Text skillBookText;

    public void BindData(PlayerSkillInfoViewData viewData)
    {
        scrollView.BindData<PlayerSkillItemViewData>(viewData.SkillItemList.DataList,
            (item, data) => { item.GetComponent<PlayerSkillItem>().BindData(data); });
        DataBindingExtensions.BindText(coinText, viewData.ResetSkillCoin);
        DataBindingExtensions.BindText(skillBookText, viewData.SkillBookNumDesc);
    }
}
