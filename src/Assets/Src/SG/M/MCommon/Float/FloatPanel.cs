/*
 * Fills a general prompt from a FloatViewData. BindData shows the short-text, icon-with-text and
 * image parts according to the view data's flags and shifts the text parts sideways. It then fills
 * only one layout: short text first, then icon with text, otherwise the image.
 */
using UnityEngine;
using FF;
using UnityEngine.UI;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MCommon.Float;
/// <summary>
/// <para>通用提示</para>
/// </summary>
class FloatPanel : MonoBehaviour {
    // 长文本文字、加图标、加文本
    public GameObject IconWordPanel;
    public Image icon;
    public Text nameText;
    public Text descText;

    // 短文本
    public GameObject wordPanel;
    public Text wordText;

    // 图片
    public Image imagePanel;

    public void BindData(FloatViewData viewData) {
        wordPanel.SetActive(viewData.ShowWord);
        IconWordPanel.SetActive(viewData.ShowIconAndWord);
        imagePanel.gameObject.SetActive(viewData.ShowIcon);

        // PositionX is added to the current local x rather than assigned; for example, x 10 with
        // PositionX 5 becomes 15.
        var temPos = wordText.GetRectTrans().localPosition;
        temPos.x += viewData.PositionX;
        wordText.GetRectTrans().localPosition = temPos;

        temPos = IconWordPanel.GetRectTrans().localPosition;
        temPos.x += viewData.PositionX;
        IconWordPanel.GetRectTrans().localPosition = temPos;

        if (viewData.ShowWord) {
            wordText.text = viewData.Desc;
        }
        else if (viewData.ShowIconAndWord) {
            // The icon sprite is loaded and shown only when the name is blank; otherwise the icon
            // is hidden.
            if (viewData.NameInfo.Value.IsBlank()) {
                Sprite iconSprite = SpriteService.Ins.GetIcon(viewData.IconName);
                icon.sprite = iconSprite;
            }
            icon.gameObject.SetActive(viewData.NameInfo.Value.IsBlank());
            nameText.text = viewData.NameInfo;
            descText.text = viewData.DescInfo;
        }
        else {
            // Reached when neither text flag is set; SetNativeSize resizes the image to the
            // sprite's pixel size.
            imagePanel.sprite = SpriteService.Ins.GetIcon(viewData.IconName);
            imagePanel.SetNativeSize();
        }
    }
}
