/*
 * Shows one car on the escort track. BindData ties the car's position, name, effects and ownership
 * markers to its view data. It also restarts a linear horizontal tween whenever the time trigger
 * fires. OnDispose stops the tween and removes the PosY handlers.
 */
using Assets.Src.SG.M.MEscort.View.Escort;
using DG.Tweening;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

class EscortCarPanel : MonoBehaviour
{
	[SerializeField]
	GameObject car;
	[SerializeField]
	Text Name;
	[SerializeField]
	System.Collections.Generic.List<GameObject> effectList;


	[SerializeField]
	Image myselfBg;
	[SerializeField]
	Text quickBtnText;
	[SerializeField]
	Button quickBtn;

	Tweener carTween;

	public void BindData(EscortCarViewData vd)
	{
		vd.PosY.OnChanged.AddHandler((posY) => { gameObject.GetRectTrans().anchoredPosition = new Vector2(gameObject.GetRectTrans().anchoredPosition.x, posY); });
		DataBindingExtensions.BindUnActive(car, vd.Finished);
		car.GetVisualElement().Data = vd;

		DataBindingExtensions.BindText(Name, vd.Name);
		if (effectList.IsNotBlank()) { DataBindingExtensions.BindAllActive(effectList, vd.CarIndexVD); }
		if (myselfBg.IsNotNull()) { DataBindingExtensions.BindActive(myselfBg, vd.IsMyselfCar); }
		
		DataBindingExtensions.BindActive(quickBtn, vd.IsMyselfCar);
		quickBtnText.text = CommonExtensions.GetLan("ESCORT_VIEW_CAR_QUICK_BTN_TEXT");

		vd.TimeTrigger.OnTrigger.AddHandler((source, timeTrigger) =>
		{
			// Stopping first ensures a repeated trigger never leaves two tweens moving the car.
			StopTween();
			StartTween(timeTrigger);
		});
	}

	float MaxWidth { get { return gameObject.GetRectTrans().rect.width - CarWidth; } }
	/// <summary>
	/// With CarWidth at 0, MaxWidth is the full panel width.
	/// </summary>
	float CarWidth { get { return 0; } }

	void StartTween(Assets.Src.SG.System.Domain.TimeTrigger timeTrigger)
	{
		// The car starts at the completed fraction of the track. Width 600 and schedule 0.25 give
		// x = 150, then the car moves to 600 over TotalRemain divided by 1000, so 30000 gives 30
		// seconds.
		var currX = MaxWidth * timeTrigger.CurrSchedule;

		car.GetRectTrans().anchoredPosition = new Vector2(currX, car.GetRectTrans().anchoredPosition.y);

		carTween = car.GetRectTrans().DOAnchorPosX(MaxWidth, (timeTrigger.TotalRemain / 1000f), false).SetEase(Ease.Linear);

	}

	void StopTween()
	{
		if (carTween.IsNotNull())
		{
			carTween.Kill();
			carTween = null;
		}
	}

	void OnDispose()
	{
		StopTween();
		if (gameObject.IsNotNull() && gameObject.GetVisualElement().Data.IsNotNull())
		{
			gameObject.GetVisualElement().GetData<EscortCarViewData>().PosY.OnChanged.RemoveAllHandlers();
		}
	}
}
