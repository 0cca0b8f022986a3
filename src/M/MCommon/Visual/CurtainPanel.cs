/*
 * Binds the curtain panel's title to CurtainViewData and, when the OnOpen signal fires, runs the
 * opening as a job. There are three paths: no curtain, opening without animation, and an animated
 * slide. Each path ends by raising the custom event EVENT_ON_OPENED once, so listeners can wait
 * for that event whichever way the curtain opens.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG;
using DG.Tweening;
using FF.Event.Observable;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MCommon.Visual
{
	/// <summary>
	/// 开场画面
	/// </summary>
	/// <remarks>
	///		程序所调用接口都在这里做连接。
	///		所有得到的事件逆向向
	///		上的发射，发射事件广播给 Presenter
	/// </remarks>
	class CurtainPanel : SG.System.Visual.UIVisualElement
	{
		// 途径地出发自定义事件的名字:开启完成时的事件名
		public const string EVENT_ON_OPENED = "EVENT_ON_OPENED";

		public Text title;
		public Image curtainUp;
		public Image curtainDown;
		public CanvasGroup canvasGroup;
		
		private bool mShowCurtain;
		public void BindData( CurtainViewData data )
		{
			title.BindText( data.Title );
			// ShowCurtain is read once at bind time, and later changes to it do not affect this
			// panel. When it is false, the top curtain is hidden and the group is made transparent
			// up front.
			mShowCurtain = ( bool )data.ShowCurtain;
			if( !mShowCurtain )
			{
				curtainUp.SetActive( false );
				if( canvasGroup )
				{
					canvasGroup.alpha = 0f;
				}
			}
			data.OnOpen.OnTrigger.AddHandler( OnOpen );
		}

		//------------ 播放收开画面 -----------
		public void OnOpen( ObsSignal<bool> s, bool showAnime )
		{
			DoOpen( showAnime ).RunAsJob();
		}

		private IEnumerator<Yieldable> DoOpen( bool showAnime )
		{
			if( !mShowCurtain )
			{
				// 下一个Frame通知已经结束了，省去画面改变的时间
				yield return null; 
				AccessEvent( ( e ) => 
				{
					e.onCustom.Trigger( this, EVENT_ON_OPENED, null );
				});
				yield break;
			}
			if( !showAnime )
			{
				// 下一个Frame更新一下UI画面，把画面定在打开或关闭完了的状态
				yield return null;
				RectTransform rect = curtainUp.rectTransform;
				rect.MoveYTo( -rect.rect.height );
				if( canvasGroup )
				{
					canvasGroup.alpha = 0f;
				}
				AccessEvent( ( e ) => 
				{
					e.onCustom.Trigger( this, EVENT_ON_OPENED, null );
				});
				yield break;
			}

			// 动画方式打开
			RectTransform upRect = curtainUp.rectTransform;
			// Tweens the top curtain's anchored Y to minus its own height over 0.3 s, easing out.
			// The group is faded only after the tween has finished.
			Tweener upTweener = upRect.DOAnchorPosY( -upRect.rect.height, 0.3f, true ).SetEase( Ease.OutQuad );
			yield return upTweener.Wait();

			if( canvasGroup )
			{
				canvasGroup.alpha = 0f;
			}
			AccessEvent( ( e ) =>
			{
				e.onCustom.Trigger( this, EVENT_ON_OPENED, null );
			});
		}
	}
}
