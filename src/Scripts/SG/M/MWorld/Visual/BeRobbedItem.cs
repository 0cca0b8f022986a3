/*
 * Fills one row of the robbed list from its view data: icon sprite, name and progress bar. It also
 * stores that view data on the info button, so a click handler can read the row back.
 */
using UnityEngine;
using UnityEngine.UI;

using FF;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld.View;

internal class BeRobbedItem : MonoBehaviour
{
    [SerializeField] private Image icon;
    [SerializeField] private Text nameText;
    [SerializeField] private ProgressBarPanel pBarPanel;
    [SerializeField] private Button infoBtn;

    public void BindData(BeRobbedItemViewData vd)
    {
        icon.BindSpriteName(vd.IconName);
        nameText.BindText(vd.NameText);
        pBarPanel.BindData(vd.PBarVD);

        infoBtn.GetVisualElement().Data = vd;
    }
}
