/*
 * Fills BattleResultViewData from the view arguments, which are a BattleResultDTO, the attacking
 * troop, the defending troop and a replay flag, in that order. It derives the win flag, star
 * count, dispatch and loss numbers with loss percentages, awards and per-troop replay
 * descriptions. It also plays win or fail music. Leaving the view fires onResultClosed, which
 * BattlePresenter uses to stop the battle and close. Replay fires onBattleReplay, and the other
 * public methods open other views.
 */
namespace Assets.Src.SG.M.MBattle.View
{
	using Assets.Src.Core.Framework;
	using Assets.Src.SG.M.MBattle.Domain;
	using Assets.Src.SG.Server.DTO;
	using Assets.Src.SG.System;
	using global::System;
	using FF;
	using FF.IOC.Injection;
	using global::System.Collections.Generic;
	using UnityEngine;
	using Assets.Src.SG.M.MCommon.Grid;
	using Assets.Src.SG.M.MBuilding;
	using Assets.Src.SG.M.MBuilding.Domain;
	using Assets.Src.SG.M.MWorld;
	using Assets.Src.Core.Common;
	using Assets.Src.SG.Server.Enum;
	using Assets.Src.SG.M.MForm.Domain;
	using Assets.Src.Core.Framework.Domain;

	internal class BattleResultPresenter:Presenter
	{
		[Inject(false)]
		private BattleResultViewData 		mViewData;
		[Inject(false)]
		private ItemService 				mItemService;
		[Inject(false)]
		private SystemEventGroup			mSEG;
		[Inject(false)]
		private BattleEventGroup 			mBEG;
		[Inject(false)]
		private BuildingService				mBuildingService;
		[Inject(false)]
		private WorldService 				mWorldService;

		public BattleResultPresenter()
		{
		}

		public override void OnViewLoaded(object[] args)
		{
			BattleResultDTO dto = (BattleResultDTO)args[0]; 
			BattleTroop attackTroop = (BattleTroop)args[1]; 
			BattleTroop defendTroop = (BattleTroop)args[2]; 
			mViewData.IsReplay.Value = (bool)args[3]; 

			// Only winCamp 1 counts as an attacker win; any other value also selects the fail
			// music below.
			mViewData.IsAtkWin.Value = dto.winCamp == 1;

			// The stored mark is one lower than dto.mark and doubles as the star count, e.g. a
			// mark of 3 shows 2 stars.
			mViewData.BattleMark.Value = dto.mark - 1;
			mViewData.StarListVD.SetStarCount((int)mViewData.BattleMark);
			mViewData.AtkDispatchNumber.Value = dto.attacker.number;
			mViewData.AtkLossNumber.Value = dto.attacker.lossNumber.ToString();
			// The loss percent is lossNumber / number × 100, rounded to two decimals away from
			// zero, e.g. 1 lost of 3 gives 33.33%.
			mViewData.AtkLossNumberPercent.Value = Math.Round(((float)dto.attacker.lossNumber/(float)dto.attacker.number)*100,2,MidpointRounding.AwayFromZero)+"%";

			mViewData.DefDispatchNumber.Value = dto.defender.number;
			// A defender count of zero or less yields 0%.
			float toatlDef = (dto.defender.number <= 0) ? 0 : (float)dto.defender.lossNumber/(float)dto.defender.number;
			mViewData.DefLossNumber.Value = dto.defender.lossNumber.ToString();
			mViewData.DefLossNumberPercent.Value = Math.Round((toatlDef * 100),2,MidpointRounding.AwayFromZero)+"%";
	

			mViewData.AtkDispatchNumDesc.Value = dto.attacker.number.ToString();
			mViewData.DefDispatchNumDesc.Value = dto.defender.number.ToString();

			// Awards show only when both the awards object and its list exist. In a replay the
			// list is not filled and ShowTween is not triggered.
			bool showAward = dto.awards.IsNotNull() && dto.awards.awardList.IsNotNull();
			mViewData.ShowAward.Value = showAward;
			if((bool)mViewData.IsReplay == false)
			{
				if(showAward)
				{
					IList<Award> awards = mItemService.CreateAwardList(dto.awards);
					mViewData.AwardList.RefreshDataList(awards,(vd,award)=>{
						vd.Update(award);
					});

					// ShowTween receives the same star count computed above.
					mViewData.ShowTween.Trigger((int)mViewData.BattleMark);
				}
			}

			if(mViewData.IsAtkWin.Value)
			{
				AudioService.Ins.PlayAudio(SGAudioType.BGM_BATTLEWIN_103, "bgm");
			}else{
				AudioService.Ins.PlayAudio(SGAudioType.BGM_BATTLEFAIL_102, "bgm");
			}

			// The percentage strings built above are reused, so the replay descriptions match the
			// displayed loss figures.
			mViewData.ReplayAttackerDesc.Value = GetReplayResultDesc(attackTroop,(string)mViewData.AtkLossNumberPercent);
			mViewData.ReplayDefenderDesc.Value = GetReplayResultDesc(defendTroop,(string)mViewData.DefLossNumberPercent);
		}

		private string GetReplayResultDesc(BattleTroop troop,string losePercent)
		{
			return FFExtensions.Formatx(CommonExtensions.GetLan("BATTLE_REPLAY_RESULT_DESC"),troop.Name,troop.Level.FormatLevel().FormatColor(Color.yellow),losePercent.FormatGreen());
		}

		public override void OnViewExit()
		{
			mBEG.onResultClosed.Trigger();
		}

		public void OpenPlayerInfo()
		{
			ViewFacade.OpenPlayerInfo(0);
		}

		public void OpenAcademe()
		{
			int bid = (int)Local.Ins["BATTLE_RESULT_FAIL_ACADEME_ITME_ID"];
			ViewFacade.OpenAcademe(mBuildingService.GetBuilding(bid));
		}

		public void OpenBarracks()
		{
			// The comparer sorts by level descending, so list[0] is a highest-level barracks.
			IList<Building> list = mBuildingService.GetBuildingList(BuildingType.BARRACKS,(Building a,Building b)=>
			{
				return b.Level - a.Level;
			});

			ViewFacade.OpenBarracks(list[0],0);
		}

		public void OpenTroop()
		{
			ViewFacade.OpenTroop(TroopTarget.CreateTroopTargetForCityDef(CommonExtensions.GetLan("TROOP_TARGET_MAIN_CITY").Formatx(mWorldService.MyPosition.Col,mWorldService.MyPosition.Row)),0);
		}

		public void OpenEquip()
		{
			ViewFacade.OpenEquip(0);
		}

		public void Replay()
		{
			mBEG.onBattleReplay.Trigger();
		}
	}
}
