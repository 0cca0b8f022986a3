/*
 * Plays a power-change popup as a rolling-digit animation. BindData starts DoShow as a job that
 * places each digit at its old value, raises the panel, and rolls each digit to its new value one
 * after another. The change text then slides up, and after a one-second pause the panel fades out
 * and raises EVENT_ON_CLOSE. OnDisable cancels a running job, so deactivating the panel stops the
 * sequence before that event fires.
 */
using System;
using Assets.Src.SG.M.MPlayer.View.Power;
using Assets.Src.SG.System.Visual;
using DG.Tweening;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class PowerPanel : UIVisualElement
{	
	public const string EVENT_ON_CLOSE = "EVENT_ON_CLOSE";

	[SerializeField]
	private Text alterText;

	[SerializeField]
	private ListPanel powerNumContainer;

	private FF.Worker.Job job;
	
	private void OnDisable()
	{
		if(this.job.IsNotNull())
		{
			this.job.Cancel();
			this.job = null;
		}
	}

	public void BindData(PowerViewData viewData)
	{
		this.job = CommonExtensions.RunAsJob(DoShow(viewData));
	}

	private IEnumerator<Yieldable> DoShow(PowerViewData viewData)
	{
		RectTransform trans = null;
		var position = Vector3.zero;
		powerNumContainer.BindData<string>(viewData.OldPower, (item, data) =>
		{
			trans = item.GetChildAt(0).GetRectTrans();
			position = (Vector3) trans.anchoredPosition;
			// Each digit step is 39 units on the strip, so a digit "7" sets y to 273. A string
			// that is not an integer makes Convert.ToInt32 throw.
			position.y = Convert.ToInt32(data) * 39;
			trans.localPosition = position;
		});

		trans = gameObject.GetRectTrans();
		position = trans.localPosition;
		position.y += 30;
		yield return trans.DOLocalMove(position, 0.2f, false).Wait();


		for (int i = 0; i < powerNumContainer.ItemList.Count; i++)
		{
			trans = powerNumContainer.ItemList[i].GetChildAt(0).GetRectTrans();
			position = trans.anchoredPosition;
			// NewPower is read by the same index as the old digits, so it needs at least as many
			// entries as the list items built from OldPower.
			position.y = Convert.ToInt32(viewData.NewPower[i]) * 39;

			yield return trans.DOAnchorPos(position, 0.1f).Wait();
		}

		alterText.text = (string) viewData.Alter;
		var size = powerNumContainer.gameObject.GetRectTrans().sizeDelta;
		size.x -= 10;
		size.y = 50;
		trans = alterText.gameObject.GetRectTrans();
		trans.sizeDelta = size;

		position = trans.localPosition;
		position.y += 40;
		yield return trans.DOLocalMove(position, 0.1f).Wait();

		yield return Jobs.WaitSecond(1f, true);
		yield return gameObject.GetComponent<CanvasGroup>().DOFade(0f, 0.2f).Wait();
		AccessEvent(e =>
		{
			e.onCustom.Trigger(this, EVENT_ON_CLOSE, null);
		});
	}	
}
