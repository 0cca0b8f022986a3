/*
 * Shows the battle loading panel with two cloud transforms that slide between configured start and
 * end positions. DoLoad creates the panel from its prefab, reads positions and duration from
 * Local.Ins, and places both clouds at their start positions. DoEnter shows the container and then
 * moves both clouds to their end positions together. DoExit reverses that and hides the container
 * last. DoPause and DoContinue only switch the panel's active state.
 */
namespace Assets.Src.SG.M.MBattle.View
{
	using global::System.Collections.Generic;
	using Assets.Src.Core.Framework;
	using FF.Worker;
	using Assets.Src.SG.System;
	using Assets.Src.SG.System.Visual;
	using UnityEngine;
	using Assets.Src.Core.Common;
	using DG.Tweening;

	internal class BattleLoadingView : BasicView<BattleLoadingPresenter>
	{
		private Vector3						mCloud1StarPos;
		private Vector3						mCloud1EndPos;
		private Vector3						mCloud2StarPos;
		private Vector3						mCloud2EndPos;

		private Transform					mCloud1Tran;
		private Transform					mCloud2Tran;
		private BattleLoadingPanel 			mBattleLoadingPanel;

		private float						mMoveTime;

		public BattleLoadingView()
		{
		}
		protected override void DoContinue()
		{
			mBattleLoadingPanel.gameObject.SetActive(true);
		}
		protected override IEnumerator<Yieldable> DoEnter(object[] args)
		{
			yield return Container.Appear(AppearType.NONE);

			mCloud1Tran.gameObject.SetActive(true);
			mCloud2Tran.gameObject.SetActive(true);


			// Both tweens are joined with And, so the clouds move together, linearly, over the
			// same mMoveTime.
			yield return mCloud1Tran.DOLocalMove(mCloud1EndPos,mMoveTime).SetEase(Ease.Linear).Wait().And(mCloud2Tran.DOLocalMove(mCloud2EndPos,mMoveTime).SetEase(Ease.Linear).Wait());
		}

		protected override IEnumerator<Yieldable> DoExit()
		{
			yield return mCloud1Tran.DOLocalMove(mCloud1StarPos,mMoveTime).SetEase(Ease.Linear).Wait().And(mCloud2Tran.DOLocalMove(mCloud2StarPos,mMoveTime).SetEase(Ease.Linear).Wait());

			// The clouds are hidden only after the return tweens, so they stay visible while
			// sliding back.
			mCloud1Tran.gameObject.SetActive(false);
			mCloud2Tran.gameObject.SetActive(false);

			yield return Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoLoad(object[] args)
		{
			ResGhost ghost = NewResGhost();
			yield return ResService.LoadPrefab("battle/prefab/battleloadingpanel", "BattleLoadingPanel", ghost,Container,true);
			mBattleLoadingPanel = ghost.AsPrefab().GetComponent<BattleLoadingPanel>();


			// These are local coordinates with z fixed at 0, to match the Space.Self placement and
			// the DOLocalMove tweens.
			mCloud1StarPos= new Vector3((float)Local.Ins["BATTLE_LOADING_CLOUD1_STAR_POS_X"],(float)Local.Ins["BATTLE_LOADING_CLOUD1_STAR_POS_Y"],0);

			mCloud1EndPos= new Vector3((float)Local.Ins["BATTLE_LOADING_CLOUD1_END_POS_X"],(float)Local.Ins["BATTLE_LOADING_CLOUD1_END_POS_Y"],0);

			mCloud2StarPos= new Vector3((float)Local.Ins["BATTLE_LOADING_CLOUD2_STAR_POS_X"],(float)Local.Ins["BATTLE_LOADING_CLOUD2_STAR_POS_Y"],0);

			mCloud2EndPos= new Vector3((float)Local.Ins["BATTLE_LOADING_CLOUD2_END_POS_X"],(float)Local.Ins["BATTLE_LOADING_CLOUD2_END_POS_Y"],0);

			mMoveTime = (float)Local.Ins["BATTLE_LOADING_MOVE_TIME"];

			mCloud1Tran = mBattleLoadingPanel.cloud1.GetRectTrans();
			mCloud2Tran = mBattleLoadingPanel.cloud2.GetRectTrans();

			// Parking the clouds at their start positions here gives DoEnter's tweens a fixed
			// starting point on the first entry.
			mCloud1Tran.gameObject.MoveTo(mCloud1StarPos,Space.Self);
			mCloud2Tran.gameObject.MoveTo(mCloud2StarPos,Space.Self);
		}
		protected override void DoPause()
		{
			mBattleLoadingPanel.gameObject.SetActive(false);
		}
		protected override void DoUnload()
		{

		}
	}

	internal class BattleLoadingViewData : ViewData
	{
		public BattleLoadingViewData()
		{
		}
		protected override void Init()
		{
		}
	}
}
