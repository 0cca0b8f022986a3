/*
 * Builds the main chat screen from ChatViewData: the cloned tab bar, channel visibility, the name
 * and content inputs, the new-message counter and the sticker list. Each channel type in
 * ChatUtil.ChannelTypeList uses the content panel at the same index in panelList. That panel binds
 * its message list and scroll position and listens to its scrollbar, so reaching the bottom fires
 * onScrollToEnd. OnDispose removes those scrollbar listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.M.MChat;
using Assets.Src.SG.System.Visual;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;

class ChatPanel : UIVisualElement
{
    public GameObject tabbarPanel;
    public List<GameObject> panelList;


    [SerializeField]
    Button shieldBtn;

    public InputField nameInput;
    public GameObject playerNameInputPanel;

    public InputField contentInput;

    //New ChatNum

    public Text newChatNumText;
    public Image newChatNumBg;

    [SerializeField]
    ListPanel chatFacePanel;

    [SerializeField]
    GameObject chatFaceContainer;

    public void BindData(ChatViewData vd)
    {
        // The template is cloned, raised and positioned; its tabs get prompt types parsed from a
        // comma-separated localized string.
        tabbarPanel.Clone().AddTo(this.gameObject, true).
            ToTop().
            GetComponent<TabbarPanel>().
            SetClonePos().
            BindData(vd.Tabbar).
            UpdatePromptTypeList("CHAT_VIEW_TAB_FUNC_PROMPT_TYPE_LIST".GetLan().ToEnums<FuncPromptType>(','), null);
        
        panelList.BindAllActive(vd.ContentVisible);

        // Raised after the tab bar clone, so the shield button stays above it.
        shieldBtn.gameObject.ToTop();
        
        //Name Input
        nameInput.BindText(vd.NameInput, true);
        playerNameInputPanel.BindActive(vd.ShowNameInput);

        //Content Input
        contentInput.BindText(vd.ContentInput, true);

        //New ChatNum
        newChatNumText.BindText(vd.NewChatNumStr);
        newChatNumBg.gameObject.BindActive(vd.ShowNewChatNum);

        ChatUtil.ChannelTypeList
            .Stream()
            .ForEach((type) =>
            {
                // panelList needs an entry for every channel type in the same order, or this
                // lookup fails.
                var panel = panelList[ChatUtil.ChannelTypeList.IndexOf(type)];
            
                panel.GetComponent<ListPanel>().BindData(vd.GetChatList(type).DataList,
                        (obj, chatVD) =>
                        {
                            obj.GetComponent<ChatItemPanel>().BindData(chatVD);
                        });
                 var scrollBar = panel.GetComponent<ScrollRect>().verticalScrollbar;
                 scrollBar.BindValue(vd.GetScrollValue(type), true);
                 scrollBar.onValueChanged.AddListener(OnValueChanged);
            }); 

        //Visibility
        chatFaceContainer.BindActive(vd.ShowFacePanel);
        chatFacePanel.BindData(vd.FaceList.DataList,
            (obj, face) =>
            {
                obj.GetComponent<ChatFace>().BindData(face);
            });

    }

    void OnValueChanged(float value)
    {
        if(value <= 0)
        {
            // On a bottom-to-top vertical scrollbar a value of 0 is the bottom, so this fires when
            // a list is scrolled to its end.
            AccessEvent(e => e.onScrollToEnd.Trigger(this, value));
        }
    }

    void OnDispose()
    {
        ChatUtil.ChannelTypeList
            .Stream()
            .ForEach((type) =>
            {
                var panel = panelList[ChatUtil.ChannelTypeList.IndexOf(type)];
                panel.GetComponent<ScrollRect>().verticalScrollbar.onValueChanged.RemoveListener(OnValueChanged);
            });
    }
}
