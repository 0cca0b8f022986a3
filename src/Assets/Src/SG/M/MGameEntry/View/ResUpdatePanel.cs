/*
 * Switches between a confirmation block and a progress block for the resource update. Both are
 * driven by Confirmed, one through BindUnActive and one through BindActive, so exactly one shows
 * at a time.
 */
using Assets.Src.SG.M.MGameEntry.View;
using UnityEngine;
using UnityEngine.UI;

class ResUpdatePanel : MonoBehaviour
{
    [UnityEngine.SerializeField]
    GameObject confirmation;

    [UnityEngine.SerializeField]
    Text confirmationDesc;

    [UnityEngine.SerializeField]
    GameObject progress;

    [UnityEngine.SerializeField]
    ProgressBarPanel progressBar;

    [UnityEngine.SerializeField]
    Text progressDesc;

    public void BindData(ResUpdateViewData vd)
    {
        // The progress bar and both descriptions are bound whatever the current Confirmed state,
        // so hidden text is already current when its block appears.
        progressBar.BindData(vd.ProgressBar);
        progressDesc.BindText(vd.ProgressDesc);
        confirmationDesc.BindText(vd.ConfirmationDesc);
        confirmation.BindUnActive(vd.Confirmed);
        progress.BindActive(vd.Confirmed);
    }
}
