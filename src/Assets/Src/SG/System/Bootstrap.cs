/*
 * Runs the game's boot sequence as a coroutine of jobs. DoBoot first makes sure a games token
 * exists, through the developer entry screen or the platform auth loop. It then opens a loading
 * screen whose counter advances after connecting, logging in, loading game data, starting each
 * module's services, and entering the world. Connection and auth retry every three seconds.
 * Failures in login, role creation or data load end in Fail.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;

namespace Assets.Src.SG.System
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.External;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.Server.Enum;

    /// <summary>
    /// 引导: 授权 -> 选服 -> 连接 -> 登录(或创建角色) -> 载入游戏数据 -> 启动各模块服务 -> 进入世界与主页
    /// </summary>
    internal partial class Bootstrap
    {
        // 开发入口: 设置为 1 时由 DEV_GAME_ENTRY 界面直接填写服务器地址和账号，不经过平台授权
        private const string DEV_GAME_ENTRY_KEY = "DEV_GAME_ENTRY_KEY";

        // 失败后重试的间隔(秒)
        private const float RETRY_INTERVAL = 3f;

        // 等待时重复提示的间隔(秒)
        private const float WAIT_LOG_INTERVAL = 10f;

        [Inject(false)]
        private SGViewFacade mViewFacade;

        private IEnumerator<Yieldable> DoBoot(SGContext context)
        {
            this.Info("引导开始");

            // Four boot events mark the run: start here, loaded game after the module services,
            // enter game after the loading screen closes, and finish at the end. A failed step
            // returns before any later event fires.
            mSEG.onBootStart.Trigger(this);

            //------------------------------------------------------------
            // 授权: 渠道登录 -> 平台授权 -> 服务器入口 -> 入口授权
            //------------------------------------------------------------
            if (!mAuthService.GamesTokenOK)
            {
                // The stored int preference must equal 1 to choose the developer entry; any other
                // value, or no value, takes the platform auth path.
                if (PlayerPrefs.GetInt(DEV_GAME_ENTRY_KEY, 0) == 1)
                {
                    yield return DevAuth().RunAsJob();
                }
                else
                {
                    yield return Auth().RunAsJob();
                }
            }

            GamesToken token = mAuthService.GamesToken;

            // The steps are connect, login, game data, one per module, and world entry, so 10
            // modules give 14 steps. Role creation has no step of its own.
            ProgressCounter counter = ProgressCounter.Create(4 + context.Modules.Count);
            int loadingID = mViewFacade.OpenLoading(counter);

            //------------------------------------------------------------
            // 连接游戏服务器
            //------------------------------------------------------------
            while (true)
            {
                // Retries with the same token until the connection succeeds, waiting
                // RETRY_INTERVAL seconds between tries, while the loading screen stays open.
                AsyncFeedback connect = mNetService.Connect(token.IP, token.Port);

                yield return WaitFor(connect, () => "连接游戏服务器 {0}:{1}".Formatx(token.IP, token.Port)).RunAsJob();

                if (connect.Successful)
                {
                    break;
                }

                this.Warn("引导: 游戏服务器 {0}:{1} 连接失败，{2} 秒后重试", token.IP, token.Port, RETRY_INTERVAL);

                yield return Jobs.WaitSecond(RETRY_INTERVAL, true);
            }

            counter.NextStep();

            //------------------------------------------------------------
            // 登录
            //------------------------------------------------------------
            {
                AsyncFeedback login = mLoginService.Login();

                yield return WaitFor(login, () => "游戏服务器 {0}:{1} 的登录应答".Formatx(token.IP, token.Port)).RunAsJob();

                // Login is not retried; the boot stops and Fail offers a restart. Only Erring is
                // checked, so a finished reply without an error continues.
                if (login.Erring)
                {
                    Fail("登录失败: {0}".Formatx(login.ErrorMsg));

                    yield break;
                }
            }

            counter.NextStep();

            //------------------------------------------------------------
            // 角色尚未创建: 先创建，进入游戏后在 CREATE_ROLE 界面起名
            //------------------------------------------------------------
            bool uncreated = mLoginService.LoginInfo.uncreated;

            PrefStore.PlayerID = mLoginService.LoginInfo.playerID.ToString();

            if (uncreated)
            {
                this.Info("引导: 角色尚未创建，创建角色");

                // An empty name and Gender.MALE are sent here, so creation does not wait for
                // player input.
                ServerService.ServerResult create = mPlayerRemoteService.Create(string.Empty, (int)Gender.MALE);

                yield return WaitFor(create, () => "游戏服务器的创建角色应答").RunAsJob();

                if (!create.Succeed)
                {
                    Fail("创建角色失败: {0}".Formatx(create.ResultCode));

                    yield break;
                }
            }

            //------------------------------------------------------------
            // 载入游戏数据
            //------------------------------------------------------------
            {
                ServerService.ServerResult load = mPlayerRemoteService.LoadGame();

                yield return WaitFor(load, () => "游戏服务器的游戏数据").RunAsJob();

                if (!load.Succeed)
                {
                    Fail("载入游戏数据失败: {0}".Formatx(load.ResultCode));

                    yield break;
                }

                gameDTOHolder.SetGameDTO(load.Response.GetBody<GameDTO>());
            }

            counter.NextStep();

            //------------------------------------------------------------
            // 启动各模块的服务
            //------------------------------------------------------------
            foreach (BasicModule module in context.Modules)
            {
                // Modules start one at a time in context order, and each one's services finish
                // before the next module begins.
                yield return module.StartServices().RunAsJob();

                counter.NextStep();
            }

            mSEG.onLoadedGame.Trigger(this);

            //------------------------------------------------------------
            // 进入世界(主城)及其上的主页: 主页不遮挡，先开的世界界面留在其下
            //------------------------------------------------------------
            {
                // Both views are opened before any waiting. The boot then waits for the world view
                // and then the home view to reach ENTRYED.
                int worldID = mViewFacade.OpenWorld();

                int homeID = mViewFacade.OpenHome();

                yield return mViewService.WaitViewState(worldID, ViewState.ENTRYED).RunAsJob();

                yield return mViewService.WaitViewState(homeID, ViewState.ENTRYED).RunAsJob();
            }

            counter.NextStep();

            // The loading view closes only after the world and home are entered, and the loading
            // background is removed right after.
            mViewService.CloseView(loadingID);

            SGGame.Ins.RemoveLoadingBG();

            mSEG.onEnterGame.Trigger();

            if (uncreated)
            {
                int createRoleID = mViewFacade.OpenCreateRole();

                // For a new role, the boot finishes only once the create role screen is no longer
                // active.
                yield return Jobs.Wait(() => !mViewService.CheckViewActive(createRoleID));
            }

            this.Info("引导完成");

            mSEG.onBootFinish.Trigger(this);
        }

        /// <summary>
        /// 经平台授权，失败时重试
        /// </summary>
        private IEnumerator<Yieldable> Auth()
        {
            // Starts a fresh auth on each pass and loops until one succeeds, pausing
            // RETRY_INTERVAL seconds after each failure.
            while (true)
            {
                AsyncFeedback auth = mAuthService.Auth();

                yield return WaitFor(auth, AuthWaitingFor).RunAsJob();

                if (auth.Successful)
                {
                    yield break;
                }

                this.Warn("引导: 平台授权失败(平台登录服务器 {0})，{1} 秒后重试", SuperSDK.INS.AccessServerHost, RETRY_INTERVAL);

                yield return Jobs.WaitSecond(RETRY_INTERVAL, true);
            }
        }

        /// <summary>
        /// 授权正在等待什么
        /// </summary>
        private string AuthWaitingFor()
        {
            // Checks the stages in order: platform token first (SDK init, then channel login, then
            // the platform login server), then the server entry, then the entry auth. The first
            // missing stage decides the message.
            if (!mAuthService.PFTokenOK)
            {
                if (!SuperSDK.INS.Inited)
                {
                    return "渠道 SDK 初始化完成(消息 UMT_CHANNEL_INIT_SUCCEED)";
                }

                if (!SuperSDK.INS.ChannelLogined)
                {
                    return "渠道登录(PFTOKEN 界面，消息 UMT_CHANNEL_LOGIN_SUCCEED)";
                }

                return "平台登录服务器 {0} 的授权(PFTOKEN 界面)".Formatx(SuperSDK.INS.AccessServerHost);
            }

            if (!mAuthService.GameEntryOK)
            {
                return "平台登录服务器 {0} 的服务器入口".Formatx(SuperSDK.INS.AccessServerHost);
            }

            return "在 GAME_ENTRY 界面进入游戏，及平台登录服务器 {0} 的入口授权".Formatx(SuperSDK.INS.AccessServerHost);
        }

        /// <summary>
        /// 开发入口: 在 DEV_GAME_ENTRY 界面填写服务器地址和账号，以此作为授权
        /// </summary>
        private IEnumerator<Yieldable> DevAuth()
        {
            // The callback fills these locals. The wait below ends once account is non-null, and
            // the same callback call sets host and port at the same time.
            string host = null;
            int port = 0;
            string account = null;

            mViewFacade.OpenDevGameEntry((h, p, a) =>
            {
                host = h;
                port = p;
                account = a;
            });

            yield return WaitFor(Jobs.Wait(() => account.IsNotNull()), () => "在 DEV_GAME_ENTRY 界面填写服务器与账号").RunAsJob();

            // The typed account fills several PFToken fields; the remaining fields get 0, false or
            // empty strings.
            mAuthService.PFToken = PFToken.ForValues(0, account, string.Empty, account, string.Empty, account, false, string.Empty, string.Empty);

            mAuthService.GamesToken = GamesToken.ForValue(host, port, account, string.Empty);
        }

        /// <summary>
        /// 等待 y 结束，期间每隔一段时间说明在等什么
        /// </summary>
        private IEnumerator<Yieldable> WaitFor(Yieldable y, Func<string> what)
        {
            // Logs once at the start, then waits for whichever ends first: y or a
            // WAIT_LOG_INTERVAL-second timer. Each time the timer ends with y still running, it
            // logs again, calling what() anew. For example, a 25-second wait logs at 0, 10 and 20
            // seconds.
            this.Warn("引导: 等待 {0} ...", what());

            while (!y.Finished)
            {
                yield return Jobs.WaitOne(y, Jobs.WaitSecond(WAIT_LOG_INTERVAL, true));

                if (!y.Finished)
                {
                    this.Warn("引导: 仍在等待 {0} ...", what());
                }
            }
        }

        /// <summary>
        /// 引导无法继续: 断开连接，提示后重新开始游戏
        /// </summary>
        private void Fail(string reason)
        {
            // Logs the reason, disconnects with it, and opens a top confirm box whose action
            // restarts the game. Every caller returns right after, so the boot coroutine ends
            // there.
            this.Error("引导失败 -> {0}", reason);

            mNetService.Disconnect(reason);

            mViewFacade.OpenTopConfirmBox(reason, () => SGGame.Ins.Restart(), null, false);
        }
    }
} //* namespace Assets.Src.SG.System
