/*
 * Part of the Bootstrap class: holds the services it uses while booting and starts the boot
 * sequence as a job.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using FF;
using FF.Event;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;
using FF.ProtoEx;

namespace Assets.Src.SG.System
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.External;
    using Assets.Src.Core.Framework;

    internal partial class Bootstrap
    {
        /// <summary>
        /// Filled in by the FF.IOC injector through the Inject attribute, not by the constructor.
        /// </summary>
        [Inject(false)]
        private SystemEventGroup mSEG;

        [Inject(false)]
        private NetService mNetService;

        [Inject(false)]
        private ServerService mServerService;

        [Inject(false)]
        private Assets.Src.SG.Server.Service.PlayerRemoteService mPlayerRemoteService;

        [Inject(false)]
        private ViewService mViewService;

        [Inject(false)]
        private GameDTOHolder gameDTOHolder;

        [Inject(false)]
        private AuthService mAuthService;

        [Inject(false)]
        private LoginService mLoginService;

        public Bootstrap()
        {
        }

        public Yieldable Boot(SGContext context)
        {
            // Hands DoBoot to the shared JobCenter and returns its Yieldable, so a caller can
            // yield on it to wait until booting ends.
            return JobCenter.Ins.RunJob(DoBoot(context));
        }

        private IEnumerator<Yieldable> DoReboot(SGContext context)
        {
            yield break;
        }
    }
} //* namespace Assets.Src.SG.System
