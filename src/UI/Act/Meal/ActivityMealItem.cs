/*
 * Shows one meal slot: the two backgrounds get opposite states from the same Gained flag, and the
 * effect object follows ShowEffect.
 */
using Assets.Src.SG.M.MActivity.View.Meal;
using UnityEngine;
using UnityEngine.UI;

class ActivityMealItem : MonoBehaviour
{
    public ActivityMealItem BindData(ActivityMealItemViewData vd)
    {
        gainedBg.BindActive(vd.Gained);
        ungainBg.BindUnActive(vd.Gained);
        effect.BindActive(vd.ShowEffect);
		// Returns itself so a caller can keep working on the item in the same expression, as
		// ActivityMealPanel does when it positions the item.
		return this;
    }

    [SerializeField]
    private UnityEngine.UI.Image gainedBg;
    [SerializeField]
    private UnityEngine.UI.Image ungainBg;
    [SerializeField]
    private GameObject effect;
}
