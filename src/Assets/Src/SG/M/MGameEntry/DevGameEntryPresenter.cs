/*
 * Drives the development entry popup. On load it fills host, port and account from PlayerPrefs
 * into the shared DevGameEntryViewData. EnterGame saves those values back, passes them to the
 * callback given as the first load argument, copies the guide flags to GuideService and closes the
 * view. OnViewLoad must run before EnterGame, because mCallback is only set there.
 */
using Assets.Src.SG.Server.Service;
using FF.IOC.Injection;
using FF.Worker;
using System;

namespace Assets.Src.SG.M.MGameEntry {

   using FF;
   using UnityEngine;
   using Assets.Src.Core.Framework;
   using Assets.Src.SG.System;
   using Assets.Src.SG.M.MGuide;
   using Core.Common;

   internal class DevGameEntryPresenter : Presenter {

      /// <summary>
      /// These are the PlayerPrefs keys. OnViewLoad reads the same three that EnterGame writes, so
      /// renaming one loses the value already saved under it.
      /// </summary>
      private const string HOST_KEY = "HOST_KEY";
      private const string PORT_KEY = "PORT_KEY";
      private const string ACCOUNT_KEY = "ACCOUNT_KEY";

      [Inject(false)]
      private NetService mNetService;
      [Inject(false)]
      private ServerService mServerService;
      [Inject(false)]
      private PlayerRemoteService mPlayerRS;
      [Inject(false)]
      private ViewService mViewService;
      [Inject(false)]
      private SystemEventGroup mSystemEG;

      [Inject(false)]
      private DevGameEntryViewData mViewData;
      [Inject(false)]
      private GamePlatform mCurrPlatform;

      private Action<string, int, string> mCallback;
      
      public DevGameEntryPresenter() {

      }

      #region
      public override void OnViewLoad(object[] args) {
         mCallback = (Action<string, int, string>)args[0];

         // Only the fallback port depends on the platform: the default GamePlatform value falls
         // back to 18800 and any other to 18810. A saved PORT_KEY wins in both cases.
         if (mCurrPlatform == default(GamePlatform)) {
            mViewData.Host.Value = PlayerPrefs.GetString(HOST_KEY, "127.0.0.1");
            mViewData.Port.Value = PlayerPrefs.GetString(PORT_KEY, "18800");
         } else {
            mViewData.Host.Value = PlayerPrefs.GetString(HOST_KEY, "127.0.0.1");
            mViewData.Port.Value = PlayerPrefs.GetString(PORT_KEY, "18810");
         }
         // CreateNewAccount runs on every load, even when an account is saved, because the
         // fallback argument is evaluated before GetString is called.
         mViewData.Account.Value = PlayerPrefs.GetString(ACCOUNT_KEY, CreateNewAccount());

         mViewData.GuideDisabled.Value = GuideService.GuideDisabled;
         mViewData.AutoGuide.Value = GuideService.AutoGuide;
      }

      public void NewAccount() {
         mViewData.Account.Value = CreateNewAccount();
      }

      public void EnterGame() {
         // The prefs are written before int.Parse runs. A non-numeric port is therefore saved
         // first, and then FormatException stops the callback, the guide flags and CloseView.
         PlayerPrefs.SetString(HOST_KEY, mViewData.Host);
         PlayerPrefs.SetString(PORT_KEY, mViewData.Port);
         PlayerPrefs.SetString(ACCOUNT_KEY, mViewData.Account);

         mCallback.Invoke(mViewData.Host, int.Parse(mViewData.Port), mViewData.Account);
         GuideService.GuideDisabled = mViewData.GuideDisabled.Value;
         GuideService.AutoGuide = mViewData.AutoGuide.Value;
         CloseView();
      }

      private string CreateNewAccount() {
         // The account is the decimal string of whatever GetTime returns for the current local
         // time.
         return string.Empty + DateTime.Now.GetTime();

      }

      #endregion
   }
}
