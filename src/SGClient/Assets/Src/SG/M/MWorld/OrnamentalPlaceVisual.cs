/*
 * Shows a decorative place. The picture is chosen by ImageName from a sprite table shared by every
 * instance. Each ShowTween trigger plays a short highlight: the selection image shrinks, stays for
 * a second, then hides.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using DG.Tweening;
using FF.Worker;
using FF.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 装饰物
/// </summary>
class OrnamentalPlaceVisual : PlaceVisual
{
	//所有装饰物的岩浆底图
	static IDictionary<string,Sprite> spriteDic ;

	[SerializeField]
	private List<Sprite> sprites;

	[SerializeField]
	private Image image;

	[SerializeField]
	private GameObject selectImg;

	public override PlaceType PlaceType
	{
		get
		{
			return PlaceType.ORNAMENTAL;
		}
	}

	public override void BindData(PlaceViewData vd)
	{
		base.BindData(vd);

		var ornamentVD = (OrnamentalPlaceViewData)vd;

		// The static table is filled only once, from the sprites of the first instance bound; the
		// lists on later instances are never read.
		if(spriteDic.IsNull())
		{
			spriteDic=new Dictionary<string,Sprite>();

			sprites.Stream().ForEach(i =>
                                     {
                                     	spriteDic[i.name] = i;
                                     });
		}

		image.sprite = spriteDic.Get(ornamentVD.ImageName.Value);
		
		image.SetNativeSize();

		ornamentVD.ShowTween.OnTrigger.AddHandler((source, time) =>
		                                          {
			                                          PlayAnime(time).RunAsJob();
		                                          });
	}

	IEnumerator<Yieldable> PlayAnime(float time)
	{
		if(selectImg)
		{
			selectImg.SetActive(true);
		}


		yield return selectImg.GetRectTrans().DOScale(new Vector3(0.5f,0.5f,0.5f),time).Wait();

		yield return Jobs.WaitSecond(1);
		

		// After the one-second pause, the selection image is hidden and put back to scale 1 so the
		// next trigger starts from full size.
		if(selectImg)
		{
			selectImg.SetActive(false);

			selectImg.GetRectTrans().localScale=new Vector3(1,1,1);
		}
	}
}
