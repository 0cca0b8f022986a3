/*
 * Copies one grand council row's view data onto its widgets (icon, texts, entry button state and
 * prompt type), and stores the view data on both buttons so click handlers can read it back.
 */
using Assets.Src.SG.M.MGrandCouncil.View;
using UnityEngine.UI;
using UnityEngine;

class GrandCouncilEntryItem : MonoBehaviour
{
	public Image icon;
	public Text nameText;
	public Text demandText;
	public Text entryBtnText;
	public Button entryBtn;
	public Button infoBtn;

	public void BindData(GrandCouncilEntryItemVD vd)
	{
		icon.BindSpriteName(vd.IconName);
		nameText.BindText(vd.Name);
		demandText.BindText(vd.DemandDesc);
		entryBtnText.BindText(vd.EntryBtnText);
		entryBtn.BindInteractable(vd.CanEntry);
		entryBtn.gameObject.GetComponent<FuncPromptPanel>().BindFuncPromptType(vd.PromptType);
		entryBtn.GetVisualElement().Data = vd;
		infoBtn.GetVisualElement().Data = vd;
	}
}
