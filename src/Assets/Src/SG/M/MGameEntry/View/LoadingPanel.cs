/*
 * Forwards the loading view data's progress bar to the child ProgressBarPanel.
 */
using Assets.Src.SG.M.MGameEntry.View;
using UnityEngine;

class LoadingPanel : MonoBehaviour
{
    [UnityEngine.SerializeField]
    ProgressBarPanel progressBar;

    public void BindData(LoadingViewData vd)
    {
        progressBar.BindData(vd.ProgressBar);
    }
}
