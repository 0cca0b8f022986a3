/*
 * Delays the base GuideUIFlag enable step until the sibling SGToggle has an index other than -1,
 * then suffixes the flag name with that index so each toggle gets its own flag name.
 */
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;

public class TableGuideUIFlag : GuideUIFlag
{
    public override string FlagName
    {
        get
        {
            return flagName + "_" + index;
        }
    }
    [SerializeField]
    private int index;
    private bool mEnabled = false;
    private Job mWaitJob;

    protected override void OnEnable()
    {
        mEnabled = true;
        mWaitJob = this.WaitIndex().RunAsJob();
    }

    private IEnumerator<Yieldable> WaitIndex()
    {
        SGToggle g = GetComponent<SGToggle>();
        yield return Jobs.Wait(() => g.index != -1);
        // Skips the base enable if OnDisable ran during the wait.
        if (mEnabled)
        {
            index = g.index;
            base.OnEnable();
        }
    }

    protected override void OnDisable()
    {
        mEnabled = false;
        if (mWaitJob.IsNotNull())
        {
            mWaitJob.Cancel();
            mWaitJob = null;
        }
        base.OnDisable();
    }
}
