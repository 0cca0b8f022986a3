/*
 * Binds one progress box. ShowRewardBtn picks between boxBtn and openBoxBtn, and both buttons show
 * the same mission target value. Both buttons also carry the box's view data.
 */
using Assets.Src.SG.M.MActivity.View.OSActivity;
using UnityEngine;
using UnityEngine.UI;

class OSActivityBoxItem : MonoBehaviour
{
	[SerializeField]
	private Button boxBtn;
	[SerializeField]
	private Button openBoxBtn;
	[SerializeField]
	private Text boxTargetText;
	[SerializeField]
	private Text openBoxTargetText;
    [SerializeField]
    private FuncPromptPanel funcPromptPanel;

    public void BindData(OSActivityBoxItemViewData vd)
    {
        boxBtn.BindActive(vd.ShowRewardBtn);
        openBoxBtn.BindUnActive(vd.ShowRewardBtn);
		boxTargetText.BindText(vd.MissionTargetValue);
		openBoxTargetText.BindText (vd.MissionTargetValue);
        // This prompt is driven only by HideNum, and no prompt type is set for it here.
        funcPromptPanel.BindFuncPromptHideNum(vd.HideNum);
		boxBtn.GetVisualElement().Data = openBoxBtn.GetVisualElement().Data = vd;
    }
}
