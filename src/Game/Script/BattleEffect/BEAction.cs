/*
 * Base for battle-effect steps: Exec optionally waits the serialized delay in seconds, then runs
 * the subclass's DoExec coroutine as a job, and returns that job's Yieldable so callers can wait
 * on it.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MBattle.Domain;
using FF.Worker;
using UnityEngine;

public abstract class BEAction : MonoBehaviour {

    [SerializeField]
    private string actionName;
    [SerializeField]
    private float delay = 0.0f;

    public string ActionName {
        get { return actionName ?? string.Empty; }
    }

    public Yieldable Exec(BEParam param) {
        if (delay > 0.0f) {
            return DelayDoExec(param).RunAsJob();
        } else {
            return DoExec(param).RunAsJob();
        }
    }

    private IEnumerator<Yieldable> DelayDoExec(BEParam param) {
        yield return Jobs.WaitSecond(delay);
        yield return DoExec(param).RunAsJob();
    }

    protected abstract IEnumerator<Yieldable> DoExec(BEParam param);
}
