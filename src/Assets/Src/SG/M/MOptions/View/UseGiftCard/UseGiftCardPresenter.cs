/*
 * Sends a gift-card code typed into the bound input field to PlayerService, and shows a prompt
 * instead when the input is blank.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer;
using FF.IOC.Injection;
using System.Text.RegularExpressions;

namespace Assets.Src.SG.M.MOptions.View.UseGiftCard
{
	internal class UseGiftCardPresenter : Presenter
	{
		[Inject(false)]
		private UseGiftCardViewData mViewData;
		[Inject(false)]
		private PlayerService mPlayerService;

		public UseGiftCardPresenter()
		{
		}

		public void UseGifCard()
		{
			if (FFExtensions.IsBlank(this.mViewData.InputText.Value))
			{
				this.ViewFacade.OpenPrompt(CommonExtensions.GetLan("USE_GIFT_CARD_INPUT_TIP"));
			}
			else
			{
				// All whitespace is stripped first, so "AB 12 CD" is sent as "AB12CD".
				this.mPlayerService.UseGifCard(Regex.Replace(this.mViewData.InputText.Value, "\\s", string.Empty));
			}
		}
	}
}
