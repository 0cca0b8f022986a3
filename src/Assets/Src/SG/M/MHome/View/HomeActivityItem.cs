/*
 * Binds one home activity entry's observable view data to its effect, icon, description, prompt
 * and button, and on click turns off the effect and records the click time for the player.
 */
using Assets.Src.SG.M.MHome.Domain;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;

using Assets.Src.SG.M.MHome.View;
using Assets.Src.Core.Common;

class HomeActivityItem : MonoBehaviour {
	public GameObject effect;
    public Image Icon;

    public GameObject descContainer;
	public Text descText;

	public FuncPromptPanel prompt;

	public UIEventCatcher btn;

	HomeActivityViewData mViewData;
    public void BindData(HomeActivityViewData viewData)
    {
		mViewData = viewData;
		// 特效
		if (effect.IsNotNull())
		{
			effect.BindActive(viewData.ShowEffect);
		}

        // icon
        Icon.BindSpriteName(viewData.IconName,false);

		// 描述

		descContainer.BindActive(viewData.ShowInfo);
		descText.BindText(viewData.Info);


		// 温馨提示
		prompt.BindFuncPromptType (viewData.PromptType);

		// 交互
		btn.Bind(viewData.IconName,(ObsVal<string> v) =>{
			// Keeps the button's element name equal to the icon name as it changes.
			btn.ElementName = v;
		});

        this.gameObject.BindActive(viewData.Show);
    }

	public void OnClickHandler(){
		// Needs BindData first, since mViewData is read here; without an effect object the click
		// does nothing.
		if (effect.IsNotNull()) {
			mViewData.ShowEffect.Value = false;

			// Stores the current game time under the activity type's name in per-player
			// preferences.
			PrefStore.ForPlayer () [mViewData.Type.Value.GetName ()] = GameClock.GameTime;   
		}
	}
}
