/*
 * Drives a battle view from a BattleReportDTO. OnViewLoad builds the battlefield through
 * BattleService and fills BattleViewData with both troops, every battler, the effect names and the
 * round text; OnViewLoaded then closes the loading view and starts the battle. While the view is
 * active, BattleEventGroup events are sent to the matching BattlerViewData by battler ID. Battle
 * end and skip open the result view, and replay opens a new battle view. Closing the result stops
 * the battle and closes this view.
 */
namespace Assets.Src.SG.M.MBattle.View
{
	using Assets.Src.Core.Framework;
	using Assets.Src.SG.M.MBattle.Domain;
	using Assets.Src.SG.Server.DTO;
	using Assets.Src.SG.System;
	using Assets.Src.SG.M.MBattle.Domain.Info;
	using FF.Event;
	using Assets.Src.SG.M.MSkill.Domain;
	using Assets.Src.SG.Server.Enum;
	using Assets.Src.SG.M.MForm.Domain;
	using FF.Worker;
	using FF;
	using FF.IOC.Injection;
	using global::System.Collections.Generic;

	internal class BattlePresenter:Presenter
	{
		[Inject(false)]
		private	BattleService		mBattleService;
		[Inject(false)]
		private BattleViewData		mViewData;
		[Inject(false)]
		private BattleEventGroup 	mBEG;
		[Inject(false)]
		private SGViewFacade 		mViewFacade;

		private Battlefield 		mBattlefield;
		private BattleReportDTO 	mReportDTO;
		private bool				mReplay;
		/// <summary>
		/// Set once by SkipBattle, so repeated skip requests neither stop the battle again nor open
		/// a second result view.
		/// </summary>
		private bool				mSkipd;

		public BattlePresenter()
		{
		}

		public void SkipBattle()
		{
			if(mSkipd)
				return;

			mSkipd = true;
			mBattleService.StopBattle();
			OpenBattleResult();
		}

		private void OpenBattleResult()
		{
			mViewFacade.OpenBattleResult(mReportDTO.result,mBattlefield.GetTroop(Camp.ATTACK),mBattlefield.GetTroop(Camp.DEFEND),mReplay);
		}

		/// <summary>
		/// Will-use and use-skill events only trigger the view event. Unlike the hurt, cure and MP
		/// handlers, they do not refresh the battler's stored state first.
		/// </summary>
		private void OnWillUseSkill(Battler battler,WillUseSkillInfo info)
		{
			BattlerViewData vd = mViewData.GetBattler(battler.ID);
			vd.WillUseSkill.Trigger(info);
		}


		private void OnUseSkill(Battler battler,UseSkillInfo info)
		{
			BattlerViewData vd = mViewData.GetBattler(battler.ID);
			vd.UseSkill.Trigger(info);
		}

		private void OnSkillHurt(Battler battler,SkillHurtInfo info)
		{
			BattlerViewData vd = mViewData.GetBattler(battler.ID);
			// Update runs before Trigger, so the view data already holds the post-hit state when
			// SkillHurt fires.
			vd.Update(battler);
			vd.SkillHurt.Trigger(info);
		}

		private void OnSkillCure(Battler battler,SkillCureInfo info)
		{
			BattlerViewData vd = mViewData.GetBattler(battler.ID);
			vd.Update(battler);
			vd.SkillCure.Trigger(info);
		}

		private void OnBuffHurt(Battler battler,BuffHurtInfo info)
		{
			BattlerViewData vd = mViewData.GetBattler(battler.ID);
			vd.Update(battler);
			vd.BuffHurt.Trigger(info);
		}

		private void OnBattleEnded()
		{
			OpenBattleResult();
		}

		private void OnResultClosed()
		{
			mBattleService.StopBattle();
			CloseView();
		}

		private void OnBattleReplay()
		{
			DoReplayBattle().RunAsJob();
		}

		private IEnumerator<Yieldable> DoReplayBattle()
		{
			mBattleService.StopBattle();
			
			// The new view gets the same report and replay flag. This view closes only after the
			// new one reaches ENTRYED.
			int viewID = ViewFacade.OpenBattle(mReportDTO,mReplay);

			yield return ViewService.WaitViewState(viewID,ViewState.ENTRYED).RunAsJob();

			CloseView();
		}

		private void OnAlterMP(Battler battler,int mp,int alterMP)
		{
			BattlerViewData vd = mViewData.GetBattler(battler.ID);
			vd.Update(battler);
		}

		private void OnBattleRoundStart()
		{
			UpdateRound();
		}

		private void UpdateRound()
		{
			// The localized BATTLE_UI_ROUND_DESC format receives the battlefield's current round
			// as its argument.
			mViewData.Round.Value = FFExtensions.Formatx(CommonExtensions.GetLan("BATTLE_UI_ROUND_DESC"),mBattlefield.Round);
		}

		public override void OnViewLoad(object[] args)
		{
			mReportDTO = (BattleReportDTO)args[0]; 
			mReplay = (bool)args[1];

			mBattleService.CreateBattle(mReportDTO);
			mBattlefield = mBattleService.CurrBattlefield;

			mViewData.AttackTroop.Update(mBattlefield,mBattlefield.GetTroop(Camp.ATTACK));
			mViewData.DefendTroop.Update(mBattlefield,mBattlefield.GetTroop(Camp.DEFEND));

			mBattlefield.Battlers.Stream().ForEach(i=>{
				mViewData.AddBattler(i);
			});

			mBattlefield.Effects.Stream().ForEach(i=>{mViewData.AddEffect(i.Name);});

			UpdateRound();
		}

		public override void OnViewLoaded(object[] args)
		{
			// The loading view is closed first and the battle is started afterwards, both at the
			// moment this view finishes loading.
			mBEG.onLoadingClosed.Trigger();
			mBattleService.StartBattle();
		}


		public override void OnViewActivated()
		{
			base.OnViewActivated();

			mBEG.onUseSkill.AddHandler(OnUseSkill);
			mBEG.onWillUseSkill.AddHandler(OnWillUseSkill);
			mBEG.onSkillHurt.AddHandler(OnSkillHurt);
			mBEG.onSkillCure.AddHandler(OnSkillCure);
			mBEG.onBuffHurt.AddHandler(OnBuffHurt);
			mBEG.onBattleEnded.AddHandler(OnBattleEnded);
			mBEG.onResultClosed.AddHandler(OnResultClosed);
			mBEG.onBattleReplay.AddHandler(OnBattleReplay);
			mBEG.onAlterMP.AddHandler(OnAlterMP);
			mBEG.onBattleRoundStart.AddHandler(OnBattleRoundStart);

			// Battle music plays while the view is active; deactivation switches back to the main
			// city track.
			AudioService.Ins.PlayAudio(SGAudioType.BGM_BATTLE_101, "bgm");
		}
		public override void OnViewDeactivate()
		{
			base.OnViewDeactivate();
			mBEG.onUseSkill.RemoveHandler(OnUseSkill);
			mBEG.onWillUseSkill.RemoveHandler(OnWillUseSkill);
			mBEG.onSkillHurt.RemoveHandler(OnSkillHurt);
			mBEG.onSkillCure.RemoveHandler(OnSkillCure);
			mBEG.onBuffHurt.RemoveHandler(OnBuffHurt);
			mBEG.onBattleEnded.RemoveHandler(OnBattleEnded);
			mBEG.onResultClosed.RemoveHandler(OnResultClosed);
			mBEG.onBattleReplay.RemoveHandler(OnBattleReplay);
			mBEG.onAlterMP.RemoveHandler(OnAlterMP);
			mBEG.onBattleRoundStart.RemoveHandler(OnBattleRoundStart);

			AudioService.Ins.PlayAudio(SGAudioType.BGM_MAINCITY_104, "bgm");
		}
	}
}
