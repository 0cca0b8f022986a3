/*
 * Binds the panel's Text to the observable lock description, so the label follows its changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Lock.View;

class CommonLockPanel : MonoBehaviour {
    [SerializeField]
    private Text lockDesc;

    public void BindData(CommonLockViewData vd) {
        lockDesc.BindText(vd.LockDesc);
    }
}
