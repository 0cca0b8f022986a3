/*
 * Binds one legion function row: icon, name, description, an open button enabled by CanOpen, and a
 * prompt marker following PromptType.
 */
using System;
using FF.Event.Observable;
using FF.Unity;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionFuncItem
/// </summary>
class LegionFuncItem : MonoBehaviour
{
    public ItemGrid icon;
    public Text nameText;
    public Text descText;
    public UIEventCatcher openBtnCatcher;
    public FuncPromptPanel prompt;
    public void BindData(Assets.Src.SG.M.MLegion.View.LegionFuncItemViewData viewData) {
        icon.BindData(viewData.Icon);
        nameText.BindText(viewData.Name);
        descText.BindText(viewData.Desc);
        // The row's view data is stored on the catcher so the open button's handler receives it;
        // the Button is fetched from the catcher's own GameObject, so both must sit on one object.
        openBtnCatcher.Data = viewData;
        openBtnCatcher.gameObject.GetComponent<Button>().BindInteractable(viewData.CanOpen);
        // Each PromptType update is passed to the callback, which copies its Value into
        // prompt.type.
        prompt.type.Bind(viewData.PromptType, new Action<ObsVal<FuncPromptType>>(type => {
            prompt.type = type.Value;
        }));
    }
}
