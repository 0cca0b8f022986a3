/*
 * Draws a badge on its own GameObject, usually a red dot with a number, showing a count taken from
 * FuncPromptService. Update polls the service once every GAP frames. The inspector flags decide
 * which count it reads. Only a changed value reaches UpdateBG, which shows the badge when the
 * count is above zero and hides it otherwise. The image and text are built the first time a
 * positive count arrives.
 */
using UnityEngine;
using FF;
using Assets.Src.SG.M.MIcon;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.FuncPrompt;
/// <summary>
/// <para>功能性检测</para>
/// </summary>
class FuncPromptPanel : UnityEngine.MonoBehaviour {

    /// <summary>
    /// Read only when none of the resource, goods, mission or rank flags is set.
    /// </summary>
    public FuncPromptType type = FuncPromptType.NULL;
    [SerializeField]
    bool mHideNum;

    [SerializeField]
    ResourcesType resType;
    [SerializeField]
    bool resValue;

    [SerializeField]
    int goodsItemID;
    [SerializeField]
    bool goodsValue;

    [SerializeField]
    SGMissionType missionType;
    [SerializeField]
    bool missionValue;
    [SerializeField]
    MissionState missionState;

    [SerializeField]
    bool activityRank;
    [SerializeField]
    SGRankType rankType;

    public int bgX = 10;
    public int bgY = 10;
    [SerializeField]
    int bgWid = 35;
    [SerializeField]
    int bgHei = 35;
    [SerializeField]
    string spriteName = "hongdian";
    public UnityEngine.Sprite bgSprite;

    /// <summary>
    /// Default value only; OnEnable replaces it with the configured refresh gap.
    /// </summary>
    private int GAP = 10;
    /// <summary>
    /// Frame counter; its random starting offset spreads the polling of many panels across
    /// different frames.
    /// </summary>
    int COUNT;

    UnityEngine.UI.Image bg;
    UnityEngine.UI.Text numText;

    /// <summary>
    /// Starts at -1 so that the first non-negative poll result counts as a change and updates the
    /// badge.
    /// </summary>
    int lastValue = -1;
    bool mBGActived;

    public FuncPromptType Type {
        get {
            return type;
        }
        set {
            type = value;
        }
    }

    public bool HideNum {
        get {
            return mHideNum;
        }
        set {
            mHideNum = value;
        }
    }

    public SGMissionType MissionType {
        get {
            return missionType;
        }
        set {
            missionType = value;
        }
    }
    public bool MissionValue {
        get {
            return missionValue;
        }
        set {
            missionValue = value;
        }
    }

    public MissionState MissionState {
        get {
            return missionState;
        }
        set {
            missionState = value;
        }
    }

    public bool ActivityRank {
        get {
            return activityRank;
        }
        set {
            activityRank = value;
        }
    }

    public SGRankType RankType {
        get {
            return rankType;
        }
        set {
            rankType = value;
        }
    }

    public int GoodsItemID {
        get {
            return goodsItemID;
        }
        set {
            goodsItemID = value;
        }
    }
    public bool GoodsValue {
        get {
            return goodsValue;
        }
        set {
            goodsValue = value;
        }
    }

    void OnEnable() {
        GAP = (int)Local.Ins ["COMMON_FUNC_PROMPT_REFRESH_FRAME_GAP"];
        // The offset is 0 to GAP-1. For example, with GAP 10 and COUNT 3, the first check happens
        // on the eighth Update, when COUNT reaches 10.
        COUNT = UnityEngine.Random.Range (0, GAP);
    }

    void Update() {
        if (COUNT % GAP == 0) {
            if(FuncPromptService.Ins.IsNull()) {
                this.ShowErrorInEditor("FuncPromptService为空");
                return;
            }
            int value = 0;
            // Order of precedence: resource and goods together add up, then resource alone, goods,
            // mission count and rank reward, and finally the generic type.
            if(resValue && goodsValue) {
                value = FuncPromptService.Ins.GetResValue(resType) + FuncPromptService.Ins.GetGoodsValue(goodsItemID);
            }
            else if (resValue) {
                value = FuncPromptService.Ins.GetResValue(resType);
            } else if(goodsValue) {
                value = FuncPromptService.Ins.GetGoodsValue(goodsItemID);
            } else if (missionValue) {
                value = FuncPromptService.Ins.GetMissionCount(missionType, missionState);
            } else if (activityRank) {
                // The reward check gives 1 when a reward can be claimed and 0 otherwise.
                value = FuncPromptService.Ins.CanGainActivityRankReward(RankType).ToInt();
            } else {
                value = FuncPromptService.Ins.GetValue(type);
            }

            if (lastValue != value) {
                UpdateBG(value);
                lastValue = value;
            }
        }
        COUNT++;
    }

    void OnDisable() {
        // For ignored types the badge is hidden and lastValue is reset, so the next enable redraws
        // it from a fresh poll.
        if (FuncPromptService.Ins.IsIgnore(type)) {
            UpdateBG(0);
            lastValue = -1;
        }
    }

    void UpdateBG(int val) {
        if (val > 0) {
            // The visuals are created lazily here. mBGActived records whether the badge is
            // visible, so SetActive is called only when that changes.
            if (bg.IsNull()) {
                CreateBg();
                CreateText();
                mBGActived = true;
            }
            if (!mBGActived) {
                bg.SetActive(true);
                mBGActived = true;
            }
            // With HideNum set, the badge shows as a plain dot with no number.
            numText.text = mHideNum ? string.Empty : val.ToString();
        }
        else if (mBGActived) {
            bg.SetActive(false);
            mBGActived = false;
        }
    }

    void CreateBg() {
        bg = UnityEngine.UI.DefaultControls.CreateImage(new UnityEngine.UI.DefaultControls.Resources()).GetComponent<UnityEngine.UI.Image>();
        bg.gameObject.AddTo(gameObject);
        bg.raycastTarget = false;
        if(bgSprite.IsNotNull()) {
            bg.sprite = bgSprite;
        } else if (spriteName.IsNotBlank()) {
            bg.sprite = SpriteService.Ins.GetIcon(spriteName);
        }
        // Anchor and pivot sit at the parent's top-right corner. The default bgX and bgY of 10
        // give an offset of (0, 5).
        bg.rectTransform.anchorMin = UnityEngine.Vector2.one;
        bg.rectTransform.anchorMax = UnityEngine.Vector2.one;
        bg.rectTransform.pivot = UnityEngine.Vector2.one;
        bg.rectTransform.sizeDelta = new UnityEngine.Vector2(bgWid,bgHei);
        bg.rectTransform.anchoredPosition = new UnityEngine.Vector2(bgX - 10, bgY - 5);
        bg.color = UnityEngine.Color.white;
    }

    void CreateText() {
        numText = UnityEngine.UI.DefaultControls.CreateText(new UnityEngine.UI.DefaultControls.Resources()).GetComponent<UnityEngine.UI.Text>();
        numText.font = SGGame.Ins.DefFont;
        numText.fontStyle = UnityEngine.FontStyle.Normal;
        numText.fontSize = 25;
        numText.alignment = UnityEngine.TextAnchor.MiddleCenter;
        numText.color = UnityEngine.Color.white;
        numText.gameObject.AddTo(bg.gameObject);
        numText.raycastTarget = false;
        // The text is 20 units wider than the badge, 55 by 35 with the defaults, so multi-digit
        // numbers have room.
        numText.rectTransform.sizeDelta = new UnityEngine.Vector2(bgWid + 20, bgHei);
        numText.rectTransform.anchoredPosition = new UnityEngine.Vector2(0, -1);
    }

    /// <summary>
    /// Returns without doing anything if the badge was never created. Otherwise it hands back the
    /// text as well as the image.
    /// </summary>
    void OnDispose() {
        if (bg.IsNull()) {
            return;
        }
        bg.gameObject.Back();
        bg = null;
        numText.gameObject.Back();
        numText = null;
    }
}
