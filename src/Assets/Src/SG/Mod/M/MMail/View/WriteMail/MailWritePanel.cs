/*
 * Unity component holding the write-mail panel's labels and input fields and binding them to
 * MailWriteViewData. The tip and button labels show the localized texts. The name, title and
 * content inputs bind to Name, MailTitle and Content.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMail.View.WriteMail;
using Assets.Src.SG.System.Visual;

class MailWritePanel : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Text nameTip;
    public UnityEngine.UI.Text titleTip;
    public UnityEngine.UI.Text cancelBtnText;
    public UnityEngine.UI.Text sendBtnText;
    public UnityEngine.UI.InputField nameInput;
    public UnityEngine.UI.InputField titleInput;
    public UnityEngine.UI.InputField contentInput;

    public void BindData(MailWriteViewData vd)
    {
        nameTip.BindText(vd.NameTip); titleTip.BindText(vd.TitleTip);
        cancelBtnText.BindText(vd.CancelBtnText); sendBtnText.BindText(vd.SendBtnText);
        // The name field is editable only while CanChangeName is true, so a receiver fixed at open
        // cannot be typed over.
        nameInput.BindText(vd.Name, true); nameInput.BindInteractable(vd.CanChangeName);
        titleInput.BindText(vd.MailTitle, true);
        contentInput.BindText(vd.Content, true);
    }
}
