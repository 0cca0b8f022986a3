/*
 * Fills the contact popup's description when its view loads. It runs a Lua function whose source
 * is the localized CONTACT_DESC_LUA entry, passing it the SDK's PFMarking value, then appends a
 * newline and, when the auth token carries an OpenID, a localized line formatted with it.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using FF.Event;
using FF.Event.Observable;

using FF.IOC.Injection;
using FF.Worker;
using FF.Unity;

using Assets.Src.SG.System;
using Assets.Src.Core.External;

namespace Assets.Src.SG.M.MOptions.View.Contact
{
    internal class OptionsContactPresenter : Presenter
    {
        [Inject(false)]
        private OptionsContactViewData mViewData;
        [Inject(false)]
        private AuthService mAuthService;

        public override void OnViewLoaded(object[] args)
        {
            // Stays empty when no OpenID is present, so the description then ends with a bare
            // newline.
            string openID = string.Empty;

            if (mAuthService.PFToken.OpenID.IsNotBlank())
            {
                openID = CommonExtensions.GetLan("CONTACT_DESC_OPENID").Formatx(mAuthService.PFToken.OpenID);
            }

            mViewData.DescText.Value = LuaService.Ins.DoFuncString<string>(Local.Ins["CONTACT_DESC_LUA"].Value, SuperSDK.INS.PFMarking) + "\n" + openID;
        }


    }
}
