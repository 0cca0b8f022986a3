/*
 * One row of the mail list, bound to a MailInfoViewData. The read and unread icons are shown one
 * at a time according to Unread. The sender or receiver name is shown according to IsSend. The row
 * and its three buttons carry the view data as visual-element Data, so click handlers can tell
 * which mail was hit.
 */
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.System.Visual;
using FF.Event;

class MailItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image readIcon;
    public UnityEngine.UI.Image unreadIcon;
    public UnityEngine.UI.Text title;
    public UnityEngine.UI.Text senderName;
    public UnityEngine.UI.Text receiverName;
    public UnityEngine.UI.Text time;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button infoBtn;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button lockBtn;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button unlockBtn;

    public void BindData(MailInfoViewData vd)
    {
        readIcon.gameObject.BindUnActive(vd.Unread);
        unreadIcon.gameObject.BindActive(vd.Unread);
        title.BindText(vd.Title);
        senderName.BindText(vd.SenderName);
        receiverName.BindText(vd.ReceiverName);
        time.BindText(vd.Time);

        gameObject.GetVisualElement().Data = vd;
        // A button without a visual element gets no data, but its visibility is still bound below.
        if (infoBtn.GetVisualElement().IsNotNull())
            infoBtn.GetVisualElement().Data = vd;
        infoBtn.BindActive(vd.ShowInfoBtn);
        if (lockBtn.GetVisualElement().IsNotNull())
            lockBtn.GetVisualElement().Data = vd;
        lockBtn.BindActive(vd.ShowLockBtn);
        if (unlockBtn.GetVisualElement().IsNotNull())
            unlockBtn.GetVisualElement().Data = vd;
        unlockBtn.BindActive(vd.ShowUnlockBtn);

        // Sent mail shows the receiver and received mail shows the sender, never both.
        senderName.gameObject.BindUnActive(vd.IsSend);
        receiverName.gameObject.BindActive(vd.IsSend);
    }
}
