/*
 * Connects the confirm box prefab to NormalConfirmBoxViewData through Bind extension calls: the
 * content text, the cancel button's visibility, the not-prompt panel's visibility and the check
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon.ConfirmBox;
/// <summary>
/// 通用选择确定框的 UI 类。
/// </summary>
class NormalConfirmBox : MonoBehaviour
{
	[SerializeField]
    private Text contentText;
    [SerializeField]
	private Button cancelBtn;

    [SerializeField]
	private GameObject notPromptPanel;
    [SerializeField]
	private Image notPrompt;
	[SerializeField]
	private Text notPromptText;

	public void BindData( NormalConfirmBoxViewData viewData )
	{
		contentText.BindText( viewData.Content );
		cancelBtn.BindActive( viewData.ShowCancelBtn );
		notPromptPanel.BindActive( viewData.ShowNotPrompt );
		notPrompt.BindActive( viewData.NotPrompt );
		// The not-prompt caption is a fixed localized string, assigned once rather than bound to
		// the view data.
		notPromptText.text = CommonExtensions.GetLan( "COMMON_NOT_PROMPT_CONFIRM_BOX_DESC" );
	}
}
