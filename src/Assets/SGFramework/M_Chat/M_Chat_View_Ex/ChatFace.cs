/*
 * Binds one sticker entry's text and icon, attaching the view data to both elements so a click on
 * either carries it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.System.Visual;

class ChatFace : MonoBehaviour
{
    [SerializeField]
    Icon face;

    [SerializeField]
    SGText faceText;

    public void BindData(ChatFaceViewData vd)
    {
       faceText.BindText(vd.FaceText);
       faceText.GetVisualElement().Data = vd;

       face.BindName(vd.FaceIcon, false);
       face.GetVisualElement().Data = vd;
    }
}
