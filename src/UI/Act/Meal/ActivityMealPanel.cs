/*
 * Binds the meal activity panel. Each meal entry binds an ActivityMealItem, which is then moved to
 * a fixed position from PosList. CanGain switches between the time background and the gain button.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MActivity.View.Meal;
using UnityEngine;
using UnityEngine.UI;

class ActivityMealPanel : ActivityBasicPanel
{
    public void BindData(ActivityMealViewData vd)
    {
		mealList.BindData(vd.MealList.DataList, (obj, mealVD) =>
		{
			var item = obj.GetComponent<ActivityMealItem>().BindData(mealVD);
			// The position index is the entry's place in DataList, so PosList needs at least as
			// many entries as there are meals. IndexOf returns the first equal entry, so two equal
			// view data entries would land on the same spot.
			item.transform.localPosition = (Vector3)PosList[vd.MealList.DataList.IndexOf (mealVD)];
		});
		gainBtnText.text = CommonExtensions.GetLan("COMMON_REWARD_BTN_TEXT");
		// timeBg and gainBtn are driven by the same CanGain flag in opposite directions.
		timeBg.BindUnActive(vd.CanGain);
		gainBtn.BindActive(vd.CanGain);
        time.BindText(vd.Time);
        desc.BindText(vd.DetailDesc);
    }

    [SerializeField] private GameObject timeBg;
    [SerializeField] private Text time;
    [SerializeField] private Text desc;
    [SerializeField] private Button gainBtn;
    [SerializeField] private Text gainBtnText;
    [SerializeField] private ListPanel mealList;
    [SerializeField] private List<Vector2> PosList;

    private IList<ActivityMealItem> itemList = new List<ActivityMealItem>();
}
