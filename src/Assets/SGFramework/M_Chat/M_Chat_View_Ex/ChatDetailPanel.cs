/*
 * Renders one chat message bubble. It binds the speaker head, title, text content, sticker icon
 * and head pendant to a ChatInfoViewData. Link clicks in the text are passed on as an onHrefClick
 * event that carries the view data. Each frame it caps the text width at the chat's maximum, and
 * on dispose it removes the link listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.M.MChat;
using FF.Event.Observable;
using Assets.Src.SG.System.Visual;
using Assets.Src.Core.Framework;

class ChatDetailPanel : UIVisualElement
{
    [SerializeField]
    ItemGrid head;

    [SerializeField]
    Text title;

    [SerializeField]
    SGText content;

    [SerializeField]
    Icon face;

    [SerializeField]
    Icon headPendant;

    ObsVal<float> itemHeight = new ObsVal<float>(0);

    public void BindData(ChatInfoViewData vd)
    {
        head.BindData(vd.SpeakerHead);
        head.GetVisualElement().Data = vd;

        title.BindText(vd.SpeakerTitle);
        content.BindText(vd.Content);
        // Text and sticker are exclusive: when IsFace is set, the content is hidden and the face
        // icon is shown.
        content.BindUnActive(vd.IsFace);

        face.BindName(vd.FaceIcon, true);
        face.BindActive(vd.IsFace);
        
        headPendant.BindActive(vd.ShowHeadPendant);
        headPendant.BindName(vd.HeadPendant, true);
        headPendant.gameObject.BindPosition(vd.HeadPendantPos, Space.Self);

        content.onHrefClick.AddListener(

            (paramList) =>
                    {
                        AccessEvent(e => e.onHrefClick.Trigger(this, paramList, vd));
                    }
            );
    }

    void Update()
    {
        if (content.preferredWidth > ChatUtil.GetContentMaxWidth())
        {
            // Once the preferred width passes the limit, the layout width is clamped to that
            // limit.
            content.GetComponent<LayoutElement>().preferredWidth = ChatUtil.GetContentMaxWidth();
        }
    }

    void OnDispose()
    {
        if(FFExtensions.IsNotNull(content))
        {
            content.onHrefClick.RemoveAllListeners();
        }
    }
}
