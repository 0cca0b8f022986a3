/*
 * Binds the common player-info panel to a CommonPlayerInfoViewData. This covers the profile texts
 * and sprites, the boom text and its SpriteLerp, the layout spacing, and which of five button rows
 * is active. Every row is then bound with the same view data, so hidden rows also hold current
 * labels. The panel also adds a handler to vd.BoomLerp that pushes each new value into the
 * SpriteLerp.
 */
using Assets.Src.SG.M.MCommon.PlayerInfo;
using UnityEngine;

internal class CommonPlayerInfoPanel : MonoBehaviour
{
    public UnityEngine.UI.Text title;
    public UnityEngine.UI.Image head;
    public UnityEngine.UI.Text Name;
    public UnityEngine.UI.Image gender;
    public UnityEngine.UI.Text office;
    public UnityEngine.UI.Text level;
    public UnityEngine.UI.Text power;
    public UnityEngine.UI.Text legion;
    public UnityEngine.UI.Text position;
    public UnityEngine.UI.Text boomText;
    public SpriteLerp boomLerp;
    public RectTransform panel;
    public UnityEngine.UI.VerticalLayoutGroup layoutGroup;

    public CommonPlayerInfoBtnsPanel rankBtnPanel;
    public CommonPlayerInfoBtnsPanel worldSelfBtnPanel;
    public CommonPlayerInfoBtnsPanel worldPlayerBtnPanel;
    public CommonPlayerInfoBtnsPanel friendBtnPanel;
    public CommonPlayerInfoBtnsPanel chatBtnPanel;

    public void BindData(CommonPlayerInfoViewData vd)
    {
        this.title.BindText(vd.Title);
        this.head.BindSpriteName(vd.HeadName, true);
        this.Name.BindText(vd.ShowName);
        this.gender.BindSpriteName(vd.GenderName, false);
        this.office.BindText(vd.Office);
        this.level.BindText(vd.Level);
        this.legion.BindText(vd.Legion);
        this.power.BindText(vd.Power);
        this.position.BindText(vd.Position);
        this.boomText.BindText(vd.Boom);
        // The boom text and the boom lerp are both shown or hidden by the single IsShowBoom flag.
        this.boomText.gameObject.BindActive(vd.IsShowBoom);
        this.boomLerp.gameObject.BindActive(vd.IsShowBoom);
        this.layoutGroup.BindSpacing(vd.Spacing);
        // Activation is set for all five rows first. Each row is then bound whether or not it is
        // active, so switching a row on later needs no rebinding.
        this.rankBtnPanel.gameObject.BindActive(vd.ShowRankBtnPanel);
        this.worldSelfBtnPanel.gameObject.BindActive(vd.ShowWorldSelfBtnPanel);
        this.worldPlayerBtnPanel.gameObject.BindActive(vd.ShowWorldPlayerBtnPanel);
        this.friendBtnPanel.gameObject.BindActive(vd.ShowFriendBtnPanel);
        this.chatBtnPanel.gameObject.BindActive(vd.ShowChatBtnPanel);
        this.rankBtnPanel.BindData(vd);
        this.worldSelfBtnPanel.BindData(vd);
        this.worldPlayerBtnPanel.BindData(vd);
        this.friendBtnPanel.BindData(vd);
        this.chatBtnPanel.BindData(vd);

        // Each change of BoomLerp is copied into the SpriteLerp's Lerp value, and the SpriteLerp
        // object is activated at that moment, so it appears once a value arrives.
        vd.BoomLerp.OnChanged.AddHandler(o =>
        {
            this.boomLerp.Lerp = o;
            this.boomLerp.gameObject.SetActive(true);
        });
    }
}
