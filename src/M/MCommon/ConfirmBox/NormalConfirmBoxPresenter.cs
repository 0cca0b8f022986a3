/*
 * Fills NormalConfirmBoxViewData from the view's arguments. It copies the content and the
 * cancel-button flag, reads the check state from CommonService for the given type, and shows the
 * not-prompt panel only when the type is not EMPTY.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.ConfirmBox
{
	/// <summary>
	/// 通用选择确定框的 Presenter 类。
	/// </summary>
	class NormalConfirmBoxPresenter : Presenter
	{
        [Inject( false )]
        private NormalConfirmBoxViewData viewData;

        [Inject( false )]
        private CommonService mCommonService;

		public void Update( string content, bool showCancelBtn, ConfirmBoxNotPromptType notPromptType )
		{
			viewData.Content.Value = content;
			viewData.ShowCancelBtn.Value = showCancelBtn;
            viewData.NotPromptType.Value = notPromptType;
            viewData.NotPrompt.Value = mCommonService.IsNotPromptConfirmBox( notPromptType );
            viewData.ShowNotPrompt.Value = notPromptType != ConfirmBoxNotPromptType.EMPTY;
		}
	}
}
