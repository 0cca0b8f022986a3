/*
 * Delays the base GuideUIFlag enable step until the sibling CampaignLevelPanel reports a non-zero
 * ItemID, then suffixes the flag name with that id.
 */
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CampaignLevelPanel))]
public class CampaignGuideUIFlag : GuideUIFlag
{
    public override string FlagName
    {
        get
        {
            // For flagName "lv" and id 12 this gives "lv_12".
            return flagName + "_" + levelItemID;
        }
    }
    [SerializeField]
    private int levelItemID;
    private bool mEnabled = false;
    private Job mWaitJob;

    protected override void OnEnable()
    {
        mEnabled = true;
        mWaitJob = this.WaitCampaignLevelID().RunAsJob();
    }

    private IEnumerator<Yieldable> WaitCampaignLevelID()
    {
        CampaignLevelPanel l = GetComponent<CampaignLevelPanel>();
        yield return Jobs.Wait(() => l.ItemID != 0);
        // A disable during the wait clears mEnabled, so the base enable is skipped.
        if (mEnabled)
        {
            levelItemID = l.ItemID;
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
