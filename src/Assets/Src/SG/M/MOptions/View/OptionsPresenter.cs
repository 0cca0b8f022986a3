/*
 * Answers the options menu buttons by asking ViewFacade to open the matching screen. On each
 * activation it shows the gift-card button except in the AUDIT login scope.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.External;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MOptions.View
{
	internal class OptionsPresenter : Presenter
	{
		[Inject(false)]
		private LoginService mLoginService;
		[Inject(false)]
		private OptionsViewData mViewData;
		[Inject(false)]
		private AuthService mAuthService;

		public OptionsPresenter()
		{
		}

		public override void OnViewActivated()
		{
			// This is recomputed on every activation, so the button follows the current login
			// scope.
			this.mViewData.ShowUseGiftCardBtn.Value = !(this.mLoginService.LoginInfo.scopeType == SGScopeType.AUDIT);
		}

		public void OpenGameSettings()
		{
			this.ViewFacade.OpenGameSettings();
		}

		public void OpenHeadSettings()
		{
			this.ViewFacade.OpenHeadSettings(0);
		}

		public void OpenContact()
		{
			string openid = string.Empty;
			if (FFExtensions.IsNotBlank(this.mAuthService.PFToken.OpenID))
			{
				openid = FFExtensions.Formatx(CommonExtensions.GetLan("CONTACT_DESC_OPENID"), this.mAuthService.PFToken.OpenID);
			}
			// The contact text is the result of a localized Lua function called with the platform
			// marking, then a newline, then the OpenID line. The last part is empty when OpenID is
			// blank, which leaves a trailing newline.
			string text = LuaService.Ins.DoFuncString<string>(Local.Ins["CONTACT_DESC_LUA"].Value, (object)SuperSDK.INS.PFMarking) + "\n" + openid;
			this.ViewFacade.OpenCommonSADesc(text);
		}

		public void OpenUseGiftCard()
		{
			this.ViewFacade.OpenUseGiftCard();
		}
	}
}
