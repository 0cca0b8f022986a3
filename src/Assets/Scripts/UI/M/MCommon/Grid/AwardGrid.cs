/*
 * Binds an award cell's view data to its widgets: background image visibility, name and info
 * texts, and the inner item grid. When the grid's element is named "ItemGrid", a click handler
 * opens item tips.
 */
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;

internal class AwardGrid : Assets.Src.SG.System.Visual.UIVisualElement
{
    public Text nameText;
    public Text infoText;
    public ItemGrid grid;

    public void BindData(AwardGridViewData viewData)
    {
        Image bg = GetComponent<Image>();
        if (bg.IsNotNull())
        {
            bg.Bind(viewData.ShowBg, (v) =>
            {
                bg.enabled = v.Value;
            });
        }
        if (nameText.IsNotNull())
        {
            nameText.BindText(viewData.Name);
        }
        if (infoText.IsNotNull())
        {
            infoText.BindText(viewData.Info);
        }
        grid.BindData(viewData.ItemGrid);
        // This must follow grid.BindData. That call sets the same catcher's Data to the
        // ItemGridViewData, so assigning afterward makes click handlers receive the
        // AwardGridViewData.
        var catcher = grid.GetComponent<Assets.Src.SG.System.Visual.UIEventCatcher>();
        catcher.Data = viewData;
        if (grid.GetVisualElement().ElementName == "ItemGrid")
        {
            AccessEvent((e) =>
            {
                // The filter limits the handler to clicks whose element is this grid's catcher.
                // Tips open only for a positive ItemID and receive the award's Num.
                e.onClick.AddHandler((element) =>
                {
                    if (viewData.ItemGrid.ItemID > 0)
                    {
                        Assets.Src.SG.M.MCommon.Tips.TipsService.Ins.ShowTips(viewData.ItemGrid.ItemID, viewData.Num);
                    }
                }).Filter((element) => {
                    return element == catcher;
                });
            });
        }
    }
}
