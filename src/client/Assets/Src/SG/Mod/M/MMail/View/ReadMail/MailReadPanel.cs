/*
 * Read-mail panel built as a UI visual element. BindData binds the tips, the button labels, the
 * mail's sender, receiver, title and time from vd.MailVD, the content text and the buttons'
 * interactability. Link clicks in the content are re-raised as this element's onHrefClick event.
 * OnDispose removes every listener from the content's link event.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MMail.View.ReadMail;
using Assets.Src.SG.System.Visual;

class MailReadPanel : UIVisualElement
{
    public UnityEngine.UI.Text nameTip;
    public UnityEngine.UI.Text titleTip;
    public UnityEngine.UI.Text delectBtnText;
    public UnityEngine.UI.Text contactBtnText;
    public UnityEngine.UI.Text writeBtnText;
        
    public UnityEngine.UI.Text senderName;
    public UnityEngine.UI.Text receiverName;
    public UnityEngine.UI.Text title;
    public SGText content;
    public UnityEngine.UI.Text time;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button writeBtn;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button contactBtn;

    public void BindData(MailReadViewData vd)
    {
        nameTip.BindText(vd.NameTip); titleTip.BindText(vd.TitleTip);
        delectBtnText.BindText(vd.DeleteBtnText); contactBtnText.BindText(vd.ContactBtnText); writeBtnText.BindText(vd.WriteBtnText);
        senderName.BindText(vd.MailVD.SenderName); receiverName.BindText(vd.MailVD.ReceiverName);
        content.BindText(vd.Content);
        // The event carries this panel, the clicked link's parameters and the bound view data, so
        // handlers know which mail was read.
        content.onHrefClick.AddListener(paramList =>
        {
            AccessEvent(e => e.onHrefClick.Trigger(this, paramList, vd));
        });
        title.BindText(vd.MailVD.Title);
        time.BindText(vd.MailVD.Time);
        senderName.gameObject.BindUnActive(vd.MailVD.IsSend);
        receiverName.gameObject.BindActive(vd.MailVD.IsSend);

        // The buttons stay visible but are disabled when their flags are false.
        writeBtn.BindInteractable(vd.ShowWriteBtn);
        contactBtn.BindInteractable(vd.ShowContactBtn);
    }

    void OnDispose()
    {
        // Content may already be gone by disposal time, hence the null check before removing its
        // listeners.
        if (content.IsNotNull())
            content.onHrefClick.RemoveAllListeners();
    }
}
