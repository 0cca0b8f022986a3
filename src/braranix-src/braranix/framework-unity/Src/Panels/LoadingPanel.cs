using Assets.Src.SG.M.JalbeRixEntry.View;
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
