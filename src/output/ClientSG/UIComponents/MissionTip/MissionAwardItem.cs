/*
 * Shows one mission reward: its item grid, name and amount text. It also attaches the view data to
 * the grid's visual element, so the grid carries this reward's data.
 */
using UnityEngine;
using Assets.Src.SG.M.MMission.View;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;

class MissionAwardItem : MonoBehaviour {
	
    public ItemGrid itemGrid;
    public Text nameText;
    public Text numberText;

    public void BindData(MissionAwardItemViewData vd)
    {
        itemGrid.BindData(vd.ItemGridVD);
        nameText.BindText(vd.Name);
        numberText.BindText(vd.NumberText);

        itemGrid.GetVisualElement().Data = vd;
    }

}
