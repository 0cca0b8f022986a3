/*
 * Keeps the game's server connection alive by pinging on a looper, and reconnects and logs in
 * again when the connection is lost. PingLoop steps a small state machine held in mPingState: it
 * sends a ping, waits for the reply or a timeout, then waits the configured interval before the
 * next ping. A timeout disconnects through NetService. A disconnect reported after boot, or no
 * connection when boot finishes, starts Relogin, which switches ServerService to SYSTEM mode and
 * runs DoRelogin as a job. Either outcome restores NORMAL mode and clears mRelogining, and a
 * failure also opens a confirm box. Start reads the limits from Local and subscribes the handlers
 * that Stop removes.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.Server.Service;
using DG.Tweening;
using UnityEngine;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;
using YieldableCollection = System.Collections.Generic.IEnumerator<FF.Worker.Yieldable>;
using SysMsgService = Assets.Src.SG.Server.Service;
namespace Assets.Src.SG.System
{
    internal class NetMaintenanceStaffService : BasicService
    {
        /// <summary>
        /// Real time since startup is not affected by Time.timeScale, so slowing or freezing game
        /// time does not stretch the ping timeout.
        /// </summary>
        private float Now { get { return Time.realtimeSinceStartup; } }
        /// <summary>
        /// Called by mLooper on each tick. State 1 sends a ping and moves to 2. The ping callback
        /// moves 2 to 3. State 2 disconnects once mWaitTimeout has passed. State 3 gives the looper
        /// a wait of mInterval seconds and returns to 1. For example, with a ping sent at Now = 100
        /// and a timeout of 10, ticks before 110 only log, and the first tick at or after 110
        /// disconnects.
        /// </summary>
        private void PingLoop(Looper looper)
        {
            // 如果暂停则直接返回
            if (mPaused)
            {
                // While paused, no state advances, so a pending ping is neither timed out nor sent
                // again.
                return;
            }
            switch (mPingState)
            {
                case 1:
                    // 启动Ping
                    mPlayerRS.Ping()
                        .SetCallback((ServerService.ServerResult result) =>
                        {
                            // The callback does not look at the result, so any reply counts. It
                            // only advances from state 2: if a timeout has already reset the state
                            // to 1, a late reply is ignored and cannot skip the next send.
                            if (mPingState == 2)
                            {
                                mPingState = 3;
                            }
                        });
                    mWaitStartTime = Now;
                    mPingState = 2;
                    break;
                case 2:
                    // 等待Ping的返回
                    var deltaTime = Now - mWaitStartTime;
                    if (deltaTime >= mWaitTimeout)
                    {
                        // Ping超时
                        mNetService.Disconnect("Ping超时!");
                        // After a timeout the next tick sends a new ping at once, without the
                        // interval wait used after a reply.
                        mPingState = 1;
                    }
                    else
                    {
                        this.Debug("等待Ping -> {0} 秒", deltaTime);
                    }
                    break;
                case 3:
                    // 返回，下次时间到的时候再重启Ping
                    looper.YieldableByWait = Jobs.WaitSecond(mInterval);
                    mPingState = 1;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Opens at most one break-line box at a time. The flag is cleared only when one of the two
        /// callbacks runs, and they reload or restart the game.
        /// </summary>
        private void ShowBreakLineBox()
        {
            if (!mConfirmBoxOpened)
            {
                mConfirmBoxOpened = true;
                // 打开无响应确认框
                mInjector.GetObject<SGViewFacade>()
                    .OpenTopConfirmBox(CommonExtensions.GetLan("COMMON_BREAK_LINE_INFO"),
                        () =>
                        {
                            SGGame.Ins.Reload();
                            mConfirmBoxOpened = false;
                        },
                        () =>
                        {
                            SGGame.Ins.Restart();
                            mConfirmBoxOpened = false;
                        }, true);
            }
        }

        // NetService状态改变通知
        private void OnNetStateChanged(NetService netService)
        {
            // 系统尚未启动，不做任何处理
            if (!SGGame.Ins.BootFinished)
            {
                return;
            }
            // Only a lost connection starts a relogin; a connection being regained needs nothing
            // here.
            if (!netService.Connected)
            {
                Relogin();
            }
        }

        // 引导完毕通知
        private void OnBootFinish()
        {
            // 检查当前网络状态
            if (!mNetService.Connected)
            {
                // Covers a connection that was lost before boot finished, which OnNetStateChanged
                // ignored at the time.
                Relogin();
            }
        }

        // 游戏暂停事件
        private void OnGamePause(bool pause)
        {
            // 保存游戏暂停状态
            mPaused = pause;
            // Resuming while a ping is in flight restarts the timeout window, so paused time is
            // not counted. For example: ping sent at 100, paused at 102, resumed at 200; the
            // timeout is then measured from 200.
            if (!pause && mPingState == 2)
            {
                // 从挂起状态恢复需要重置最近信号时间，以防止超时
                mWaitStartTime = Now;
            }
        }

        /// <summary>
        /// mRelogining ensures that repeated disconnect events start only one DoRelogin job.
        /// OnReloginSucceed or OnReloginFail clears it.
        /// </summary>
        private void Relogin()
        {
            // 已经在重连中
            if (mRelogining)
            {
                return;
            }
            // 重连中
            mRelogining = true;
            this.Info("开始重连.....");

            // 切换模式
            mServerService.CurrMode = ServerService.Mode.SYSTEM;
            // SYSTEM mode stays set for the whole attempt; both outcome handlers set it back to
            // NORMAL.
            DoRelogin().RunAsJob();
        }

        /// <summary>
        /// Runs up to mMaxReloginTimes rounds. Each round connects to the token's address, then
        /// calls LoginService.Relogin. A failed connect waits 1 s and tries again, except in the
        /// last round, which fails. A relogin error whose code differs from ErrorMsg.DEF ends in
        /// failure at once. The DEF code disconnects, waits 2 s and tries again; in the last round
        /// it leaves the loop and reaches the final OnReloginFail. Example with 3 rounds: the
        /// connect fails; then the connect works but relogin returns DEF; then both succeed, giving
        /// success in round 3.
        /// </summary>
        private YieldableCollection DoRelogin()
        {
            // The token is read once, so every round uses the same IP and port.
            var currToken = mAuthService.GamesToken;

            // 尝试重连
            for (var i = 0; i < mMaxReloginTimes; i++)
            {
                this.Info("尝试第 {0} 次重连...", i + 1);
                var connectResult = mNetService.Connect(currToken.IP, currToken.Port);
                yield return connectResult;

                // 连接失败
                if (connectResult.Erring)
                {
                    this.Warn("重连失败!");

                    // 最后一次失败直接返回
                    if (i == mMaxReloginTimes - 1)
                    {
                        this.Warn("重连失败达到最大次数!");
                        OnReloginFail();
                        yield break;
                    }
                    else
                    {
                        // 等1秒重连
                        yield return Jobs.WaitSecond(1f);
                        continue;
                    }
                }

                // 连接成功
                this.Info("重连成功");
                this.Info("进行重登..");
                var reloginResult = mLoginService.Relogin();
                yield return reloginResult;

                // 重登成功
                if (reloginResult.Successful)
                {
                    this.Info("重登成功!");
                    OnReloginSucceed();
                    yield break;
                }

                // 重登失败(重连成功但重登错误)
                if (reloginResult.ErrorMsg.Code != ErrorMsg.DEF.Code)
                {
                    // Only the default error code is treated as worth retrying; any other code is
                    // final.
                    this.Warn("重登失败!");
                    OnReloginFail();
                    yield break;
                }
                else
                {
                    this.Warn("重登失败，再次尝试!");
                    // If this disconnect raises a state-change event, Relogin returns early
                    // because mRelogining is still set.
                    mNetService.Disconnect("重登失败!");
                    // 等2秒重连
                    yield return Jobs.WaitSecond(2f);
                    // 再次尝试
                    continue;
                }
            }
            // 重连失败
            OnReloginFail();
        }

        /// <summary>
        /// Restores NORMAL mode and shows the break-line box. mRelogining is cleared last, so no
        /// new attempt can start before the box is requested.
        /// </summary>
        private void OnReloginFail()
        {
            // 切换模式
            mServerService.CurrMode = ServerService.Mode.NORMAL;
            ShowBreakLineBox();
            mRelogining = false;
        }

        /// <summary>
        /// Enabling the NORMAL loop group also covers mLooper, which Start registered in that
        /// group.
        /// </summary>
        private void OnReloginSucceed()
        {
            // 启用游戏主循环
            mLoopService.SetEnable(LoopGroup.NORMAL, true);
            // 切换模式
            mServerService.CurrMode = ServerService.Mode.NORMAL;
            mRelogining = false;
        }

        /// <summary>
        /// The three config values are cast directly, so the keys must be present in Local and hold
        /// numbers.
        /// </summary>
        protected override YieldableCollection Start()
        {
            mWaitTimeout = (float)Local.Ins["COMMON_PING_TIMEOUT"];
            mInterval = (float)Local.Ins["COMMON_PING_INTERVAL"];
            mMaxReloginTimes = (int)Local.Ins["COMMON_MAX_RELOGIN_TIMES"];

            // The looper belongs to LoopGroup.NORMAL, so enabling or disabling that group also
            // controls pinging.
            mLooper = Looper.ForTime(LoopGroup.NORMAL, 0, 0.5f);
            mLooper.SetAction(PingLoop);

            mLoopService.AddLooper(mLooper);
            // Starting in state 1 makes the first tick send a ping.
            mPingState = 1;
            SGGame.Ins.onPause += OnGamePause;
            mSEG.onNetStateChanged.AddHandler(OnNetStateChanged);
            mSEG.onBootFinish.AddHandler(OnBootFinish);
            yield break;
        }

        /// <summary>
        /// Undoes Start. mPingState and the flags are left as they are.
        /// </summary>
        protected override void Stop()
        {
            mLoopService.RemoveLooper(mLooper);
            mLooper = null;
            SGGame.Ins.onPause -= OnGamePause;
            mSEG.onNetStateChanged.RemoveHandler(OnNetStateChanged);
            mSEG.onBootFinish.RemoveHandler(OnBootFinish);
        }

        #region 注入的对象
        /// <summary>
        /// mPlayerRS sends the pings, mNetService connects and disconnects, mAuthService supplies
        /// the reconnect address, mLoginService performs the relogin, and mInjector finds the view
        /// facade for the confirm box.
        /// </summary>
        [Inject(Lazy = false)]
        private LoopService mLoopService;
        [Inject(Lazy = false)]
        private NetService mNetService;
        [Inject(Lazy = false)]
        private AuthService mAuthService;
        [Inject(Lazy = false)]
        private LoginService mLoginService;
        [Inject(Lazy = false)]
        private ServerService mServerService;
        [Inject(Lazy = false)]
        private SysMsgService.PlayerRemoteService mPlayerRS;
        [Inject(Lazy = false)]
        private SystemEventGroup mSEG;
        [Inject(Lazy = false)]
        private FF.IOC.Injector mInjector;
        #endregion

        #region private fields
        // 状态检查处理器
        private Looper mLooper;
        // 状态值
        // 1 发送ping
        // 2 等待ping返回
        // 3 等待下次重发
        private int mPingState;
        // ping的到期时间值
        private float mWaitTimeout;
        // ping的时间间隔
        private float mInterval;
        // ping开始时间值
        private float mWaitStartTime;
        // 最大重登次数
        private int mMaxReloginTimes;
        // 游戏是否暂停状态
        private bool mPaused;
        // 确认框是否已经开启了
        private bool mConfirmBoxOpened;
        // 重连中? 重登中?
        private bool mRelogining;
        #endregion
    }
}
