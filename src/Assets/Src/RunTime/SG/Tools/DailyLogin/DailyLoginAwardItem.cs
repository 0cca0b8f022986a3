/*
 * Award row widget that rolls two stacked icons like a reel. The Index binding sets both images to
 * the same sprite, and the PosRate binding places them at an offset. When ShowAnime fires, DoShow
 * runs as a job that spins the pair several times, settles at the PosRate offset, then shows the
 * award. Disabling the object cancels a running spin.
 */
using Assets.Src.SG.M.MDailyLogin.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using DG.Tweening;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class DailyLoginAwardItem : MonoBehaviour
{
	[SerializeField]
	ItemGrid award;
	[SerializeField]
	UIEventCatcher icon;
	[SerializeField]
	Image awardIcon;
	[SerializeField]
	Image awardIcon1;
	[SerializeField]
	List<Sprite> awardIconList;

	Job job;

	void OnDisable()
	{
		if (job != null)
		{
			job.Cancel();
			job = null;
		}
	}

	public void BindData(DailyLoginAwardItemViewData viewData)
	{
		// awardIconList must hold a sprite for each row index, 0 to 2.
		awardIcon
			.Bind(viewData.Index, 
				index =>
				{
					awardIcon.sprite = awardIconList[index.Value];
					awardIcon.SetNativeSize();
					awardIcon1.sprite = awardIconList[index.Value];
					awardIcon1.SetNativeSize();
				});

		awardIcon
			.Bind(viewData.PosRate,
				pos =>
				{
					RectTransform rtA = awardIcon.GetRectTrans();
					RectTransform rtB = awardIcon1.GetRectTrans();

					Vector2 posA = rtA.anchoredPosition;
					Vector2 posB = rtB.anchoredPosition;

					float height = rtA.sizeDelta.y;
					// Example with height 100: rate 0.25 gives y 25, below half, so A sits at -25
					// and B at 75; rate 0.5 gives A -50 and B 50. The two icons stay one height
					// apart.
					float y = height * viewData.PosRate;

					if (y >= height / 2)
					{
						posA.y = y - height;
						posB.y = y;
					}
					else
					{
						posA.y = -y;
						posB.y = height - y;
					}

					rtA.anchoredPosition = posA;
					rtB.anchoredPosition = posB;
				});

		icon.BindActive(viewData.ShowAward);
		icon.Data = viewData.Award;

		award.BindData(viewData.Award);

		viewData.ShowAnime.OnTrigger.AddHandler(
			() =>
			{
				job = DoShow(viewData).RunAsJob();
			});
	}

	IEnumerator<Yieldable> DoShow(DailyLoginAwardItemViewData viewData)
	{
		RectTransform trans = awardIcon.GetRectTrans();
		RectTransform trans1 = awardIcon1.GetRectTrans();

		float height = trans.sizeDelta.y;
		Vector2 position = trans.anchoredPosition;
		Vector2 position1 = trans1.anchoredPosition;
		// Starts with A in place and B one height below, then slides both up by one height.
		position.y = 0;
		position1.y = -height;
		trans.anchoredPosition = position;
		trans1.anchoredPosition = position1;

		position.y = height;
		position1.y = 0f;
		trans.DOAnchorPos(position, 0.5f).SetEase(Ease.InQuad);
		yield return trans1.DOAnchorPos(position1, 0.5f).SetEase(Ease.InQuad).Wait();

		// Moves A back below so the next step can scroll it up again.
		position.y = -height;
		trans.anchoredPosition = position;
		// Spins 1 + Index times, so later rows spin longer; each pass takes two 0.2 s steps.
		for (int times = 0; times < 1 + viewData.Index.Value; times++)
		{
			position.y = 0f;
			position1.y = height;
			trans.DOAnchorPos(position, 0.2f).SetEase(Ease.Linear);
			yield return trans1.DOAnchorPos(position1, 0.2f).SetEase(Ease.Linear).Wait();

			position1.y = -height;
			trans1.anchoredPosition = position1;

			position.y = height;
			position1.y = 0f;
			trans.DOAnchorPos(position, 0.2f).SetEase(Ease.Linear);
			yield return trans1.DOAnchorPos(position1, 0.2f).SetEase(Ease.Linear).Wait();

			position.y = -height;
			trans.anchoredPosition = position;
		}

		// Settles at the same offset the PosRate binding computes.
		float y = height * viewData.PosRate;
		if (y >= height / 2)
		{
			position.y = y - height;
			position1.y = y;
		}
		else
		{
			position.y = -y;
			position1.y = height - y;
		}
		trans.DOAnchorPos(position, 0.5f).SetEase(Ease.OutQuad);
		yield return trans1.DOAnchorPos(position1, 0.5f).SetEase(Ease.OutQuad).Wait();

		// Reveals the award icon only once the roll is over.
		viewData.ShowAward.Value = true;
	}
}
