/*
 * Holds the observable values for the gift card popup: three texts looked up by language key when
 * Init runs, and an input value that starts empty.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MOptions.Domain;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MOptions.View.UseGiftCard {
    class UseGiftCardViewData : ViewData {
        /// <summary>
        /// The properties have private setters, so Init is the only place in this class that
        /// creates the values; until it runs they are null.
        /// </summary>
        protected override void Init ()
        {
            Title = this.NewVal<string> (CommonExtensions.GetLan ("USE_GIFT_CARD_TITLE"));
            DescText = this.NewVal<string>(CommonExtensions.GetLan("USE_GIFT_CARD_INPUT_DESC"));
            UseGiftBtnText = this.NewVal<string>(CommonExtensions.GetLan("USE_GIFT_CARD_USE_GIFT_BTN_TEXT"));
            InputText = this.NewVal<string>(string.Empty);
        }
        public ObsVal<string> Title{
            get; private set;
        }
        public ObsVal<string> DescText{
            get; private set;
        }
        public ObsVal<string> UseGiftBtnText{
            get;private set;
        }
        public ObsVal<string> InputText{
            get; private set;
        }
    }
}
