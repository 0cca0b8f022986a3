/*
 * Base for guide steps: keeps the GuideCmdModel, exposes its Type, and makes Exec turn each
 * subclass's DoExec coroutine into a job whose Yieldable callers can wait on. Each subclass also
 * supplies Cancel.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public abstract class BasicGuideCmd : GuideCmd
    {
        public BasicGuideCmd(GuideCmdModel model)
        {
            Model = model;
        }

        public GuideCmdModel Model { get; private set; }


        public GuideCmdType Type
        {
            get { return Model.Type; }
        }


        public Yieldable Exec()
        {
            return DoExec().RunAsJob();
        }

        protected abstract IEnumerator<Yieldable> DoExec();
        public abstract void Cancel();
    }
}
