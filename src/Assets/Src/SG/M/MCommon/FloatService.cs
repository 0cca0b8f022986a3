/*
 * Queues floating prompt messages and shows them one at a time. Callers enqueue a FloatInfo, an
 * icon name or a non-blank text. Once the boot-finish event fires, a job opens each queued item
 * through the view facade and then waits the configured float time before taking the next one.
 * Stopping the service cancels that job.
 */
using UnityEngine.EventSystems;
using FF;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Float.Domain;

namespace Assets.Src.SG.M.MCommon {
/// <summary>
// 通用提示消息 服务
/// </summary>
class FloatService : Core.Framework.Service {
    [Inject(false)]
    SystemEventGroup mSystemEG;
    [Inject(false)]
    SGViewFacade mViewFacade;

    Job showInfoJob;
    /// <summary>
    /// Items wait here in arrival order until the display job takes them.
    /// </summary>
    Queue<FloatInfo> infoQueue = new Queue<FloatInfo>();

    public void Float(FloatInfo info) {
        infoQueue.Enqueue(info);
    }

    public void FloatImage(string imageName) {
        var info = new FloatInfo();
        info.FloatType = FloatType.ICON;
        info.IconName = imageName;
        infoQueue.Enqueue(info);
    }

    public void Float(string desc) {
        // Blank text is dropped, so nothing is queued for it.
        if (desc.IsNotBlank()) {
            infoQueue.Enqueue(new FloatInfo {
                Desc = desc
            });
        }
    }

    IEnumerator<Yieldable> Core.Framework.Service.Start() {
        // The display job is created only when the boot-finish event fires, so items queued
        // earlier stay in the queue until then.
        mSystemEG.onBootFinish.AddHandler(() => {
            showInfoJob = CheckShowFloatInfo().RunAsJob();
        });
        yield break;
    }

    IEnumerator<Yieldable> CheckShowFloatInfo() {
        while (true) {
            yield return Jobs.Wait(() => {
                return infoQueue.Count > 0;
            });

            var info = infoQueue.Dequeue();
            mViewFacade.OpenFloat(info);
            // Waiting here keeps shown items at least the configured number of seconds apart.
            yield return Jobs.WaitSecond((float)Core.Common.Local.Ins["COMMON_FLOAT_TIME"], true);
        }
    }

    void Core.Framework.Service.Stop() {
        // The null check covers Stop being called before boot finished, when no job exists yet.
        if (showInfoJob.IsNotNull()) {
            showInfoJob.Cancel();
            showInfoJob = null;
        }
    }

}
}
