/*
 * Runs login and relogin against the server as background jobs, returning an AsyncFeedback that
 * reports the outcome. Both read the account and token values from the injected auth service, and
 * the mLogining flag rejects another call until the running job ends. On success the returned
 * LoginDTO becomes the current LoginInfo and sets the game clock's server time; relogin must then
 * also get a successful reply to a resend request before it reports success. A failure carrying
 * the suspended-account code first shows a confirm box with the suspension end time and waits for
 * it to close.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.Service;
using FF.Event;
using FF.Worker;
using FF.Worker.Yield;
using FF.IOC.Injection;
using Assets.Src.SG.Server.DTO;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.System {

    internal class LoginService : BasicService {

        [Inject(false)]
        private PlayerRemoteService mPlayerRS;
        [Inject(false)]
        private AuthService mAuthService;
        [Inject(false)]
        private ViewService mViewService;
        [Inject(false)]
        private ServerService mServerService;

        private bool mLogining;

        private LoginInfo mLoginInfo;

        /// <summary>
        /// True once a login has stored its info; Stop clears it again.
        /// </summary>
        public bool Logined { get { return mLoginInfo.IsNotNull(); } }

        public LoginInfo LoginInfo { get { return mLoginInfo; } }

        public AsyncFeedback Login() {
            // A second call while a job is running throws instead of queueing.
            if( mLogining ) throw new Exception( "正在登陆，请勿重复调用!!" );

            mLogining = true;

            AsyncFeedbackImpl feedback = new AsyncFeedbackImpl();

            DoLogin( feedback ).RunAsJob();

            return feedback;
        }

        public AsyncFeedback Relogin() {
            if( mLogining ) throw new Exception( "正在登陆，请勿重复调用!!" );

            mLogining = true;

            AsyncFeedbackImpl feedback = new AsyncFeedbackImpl();

            DoRelogin( feedback ).RunAsJob();

            return feedback;
        }

        private IEnumerator<Yieldable> DoLogin( AsyncFeedbackImpl feedback ) {
            string account = mAuthService.PFToken.OpenID;
            string openKey = mAuthService.GamesToken.OpenKey;
            string ticket = mAuthService.GamesToken.Ticket;

            var result = mPlayerRS.Login( account, openKey, 0, ticket );

            yield return result;

            if( result ) {
                mLoginInfo = new LoginInfo( ( result.Response.GetBody<LoginDTO>() ) );
                GameClock.SetServerTime( mLoginInfo.serverTime );
                feedback.Succeed();

            } else {
                // The error is reported only after any suspension prompt has closed, and plain
                // login passes no message.
                yield return CheckShowSuspendPrompt( result ).RunAsJob();
                feedback.Error( null );
            }

            mLogining = false;
        }

        private IEnumerator<Yieldable> DoRelogin( AsyncFeedbackImpl feedback ) {
            string account = mAuthService.PFToken.OpenID;
            string openKey = mAuthService.GamesToken.OpenKey;
            string ticket = mAuthService.GamesToken.Ticket;

            ServerService.ServerResult result;
            Yieldable yd;

            result = mServerService.SendForSystem( PlayerRemoteService.P_Relogin, new object[] { account, openKey, 0, ticket } );
            // Racing the request against WaitSecond(5) bounds each wait to 5 seconds; afterwards
            // Finished tells whether the server answered, and an unanswered request is cancelled
            // and reported with a null error.
            yd = result.Or( Jobs.WaitSecond( 5 ) );
            yield return yd;
            if( result.Finished ) {
                if( result.Succeed ) {
                    mLoginInfo = new LoginInfo( ( result.Response.GetBody<LoginDTO>() ) );
                    GameClock.SetServerTime( mLoginInfo.serverTime );
                    // The resend request carries mServerService.LastResponseNumber; only when it
                    // succeeds are requests reset via ResetRequests and success reported.
                    result = mServerService.SendForSystem( PlayerRemoteService.P_Resend, new object[] { mServerService.LastResponseNumber } );
                    yd = result.Or( Jobs.WaitSecond( 5 ) );
                    yield return yd;
                    if( result.Finished ) {
                        if( result ) {
                            mServerService.ResetRequests();
                            feedback.Succeed();
                        } else {
                            yield return CheckShowSuspendPrompt( result ).RunAsJob();
                            // The result code is turned into a message through ErrorMsg.ForCode on
                            // its string form.
                            feedback.Error( ErrorMsg.ForCode( result.ResultCode.ToString() ) );
                        }
                    } else {
                        result.Cancel();
                        feedback.Error( null );
                    }
                    
                } else {
                    yield return CheckShowSuspendPrompt( result ).RunAsJob();
                    feedback.Error( ErrorMsg.ForCode( result.ResultCode.ToString() ) );
                }

            } else {
                feedback.Error( null );
                result.Cancel();
            }

            // Cleared only at the end of the job, after any prompt, so a new login is accepted
            // only once this attempt is fully done.
            mLogining = false;
        }

        private IEnumerator<Yieldable> CheckShowSuspendPrompt( ServerService.ServerResult result ) {
            // The suspended code is looked up in the localized table and cast to int. A long body
            // is taken as the end time; otherwise the current game time is shown.
            if( result.ResultCode == ( int )Local.Ins[ "COMMON_LOGIN_ACCOUNT_SUSPENDED_ERROR_CODE" ] ) {
                long endTime = GameClock.GameTime;
                if( result.Response.Body is long ) {
                    endTime = result.Response.GetBody<long>();
                }
                DateTime time = endTime.GetDateTime();
                // The prompt text is formatted with year, month, day, hour and minute of the end
                // time.
                string msg = CommonExtensions.GetLan( "COMMON_LOGIN_ACCOUNT_SUSPENDED_PROMPT" ).Formatx( time.Year, time.Month, time.Day, time.Hour, time.Minute );
                int viewID = mViewService.OpenView( "NORMAL_CONFIRM_BOX", msg, null, null, false );
                // Waits until the box reaches EXITED, which holds back the caller's error report.
                yield return mViewService.WaitViewState( viewID, Core.Framework.ViewState.EXITED ).RunAsJob();
            }
        }

        protected override IEnumerator<Yieldable> Start() {
            yield break;
        }

        protected override void Stop() {
            // Only the login info is dropped, which makes Logined false; mLogining is left as it
            // is.
            mLoginInfo = null;
        }
    }

}
