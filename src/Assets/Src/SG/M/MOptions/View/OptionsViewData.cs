/*
 * Holds the options menu state: a localized title, a localized label for each of five buttons and
 * a flag for showing the gift-card button. The flag starts false and OptionsPresenter sets it each
 * time the view is activated, so the button stays hidden until then.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MOptions.View
{
	internal class OptionsViewData : BasicPanelViewData
	{
		public OptionsViewData()
		{
		}

		protected override void Init()
		{
			base.Init();
			this.Title.Value = (string)Local.Ins["OPTIONS_TITLE"];
			this.GameSettingBtnText = this.NewVal(CommonExtensions.GetLan("OPTIONS_GAME_SETTING_BTN_TEXT"));
			this.HeadSettingBtnText = this.NewVal(CommonExtensions.GetLan("OPTIONS_HEAD_SETTING_BTN_TEXT"));
			this.ChangeAccountBtnText = this.NewVal(CommonExtensions.GetLan("OPTIONS_CHANGE_ACCOUNT_BTN_TEXT"));
			this.ContactBtnText = this.NewVal(CommonExtensions.GetLan("OPTIONS_CONTACT_BTN_TEXT"));
			this.UseGiftCardBtnText = this.NewVal(CommonExtensions.GetLan("OPTIONS_USE_GIFT_CARD_BTN_TEXT"));
			// The false default keeps the gift-card button hidden before the login scope has been
			// checked.
			this.ShowUseGiftCardBtn = this.NewVal(false);
		}

		public FF.Event.Observable.ObsVal<string> GameSettingBtnText { get; private set; }
		public FF.Event.Observable.ObsVal<string> HeadSettingBtnText { get; private set; }
		public FF.Event.Observable.ObsVal<string> ChangeAccountBtnText { get; private set; }
		public FF.Event.Observable.ObsVal<string> ContactBtnText { get; private set; }
		public FF.Event.Observable.ObsVal<string> UseGiftCardBtnText { get; private set; }
		public FF.Event.Observable.ObsVal<bool> ShowUseGiftCardBtn { get; private set; }
	}
}
