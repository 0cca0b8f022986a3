/*
 * Service behind the daily login feature. Start loads every login award model, reads the initial
 * open flag, registers as the prompt provider for DAILY_LOGIN, listens for pushed DailyLoginDTO
 * updates and, on entering the game, may open the popup. GainAward calls the remote service and,
 * on success, rebuilds awardMap from the returned item IDs and fires onGainAwardSuccChanged, which
 * the presenter uses to animate the rows. The claim count comes from the LOGIN_AWARD_TIMES
 * resource.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MDailyLogin.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MTimeAward;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MDailyLogin
{
	class DailyLoginService : BasicService, FuncPromptProvider
	{
		[Inject]
		GameDTOHolder gameDTOHolder;
		[Inject]
		ResourcesService mRS;
		[Inject]
		DailyLoginRemoteService mDLRS;
		[Inject]
		ItemService mIS;
		[Inject]
		DailyLoginEventGroup mDLEG;
		[Inject]
		FloatService mFS;
		[Inject]
		TimeAwardService mTAS;
		[Inject]
		SystemEventGroup mSEG;
		[Inject]
		SGViewFacade mSGViewFacade;

		public bool Appear { get { return appear; } }
		bool appear;
		/// <summary>
		/// True while at least one claim remains.
		/// </summary>
		public bool CanGain { get { return mRS.GetResourceNum(ResourcesType.LOGIN_AWARD_TIMES) > 0; } }

		IList<LoginAwardModel> models;
		public long GetAwardTotalNum(LoginAwardType type)
		{
			// Counts all models of one award type; the presenter divides by this, so a type with
			// no models would divide by zero.
			return models.Stream()
				.Filter(model => model.AwardType == type)
				.Count();
		}

		IDictionary<LoginAwardType, LoginAward> awardMap;
		public bool HasAward(LoginAwardType type)
		{
			// awardMap stays null until the first successful claim, so this returns false before
			// then.
			return awardMap.IsNotNull() && awardMap.ContainsKey(type);
		}
		public LoginAward GetAward(LoginAwardType type)
		{
			return awardMap[type];
		}

		public void GainAward()
		{
			JobCenter.Ins.RunJob(DoGainAward());
		}
		IEnumerator<Yieldable> DoGainAward()
		{
			ServerResult result = mDLRS.GainAward();
			yield return result;

			if (result.Succeed)
			{
				DailyLoginResultDTO dto = result.Response.GetBody<DailyLoginResultDTO>();

				// One award per type, keyed by the model's AwardType.
				awardMap = dto.awardList.Stream()
					.Map(itemID =>
					{
						LoginAwardModel model = mIS.GetItemModel<LoginAwardModel>(itemID);
						return new LoginAward(model);
					})
					.ToDic(award => award.Model.AwardType);
				mFS.Float(CommonExtensions.GetLan("COMMON_GAIN_REWARD_SUCCESS_PROMPT"));
				mDLEG.onGainAwardSuccChanged.Trigger(this);
			}
		}

		protected override IEnumerator<Yieldable> Start()
		{
			models = mIS.GetItemModels<LoginAwardModel>(SGItemType.LOGIN_AWARD);

			DailyLoginDTO dto = gameDTOHolder.GameDTO.dailyLogin;
			// Only ever sets appear to true here; a closed or missing DTO leaves it at its default
			// false.
			if (dto.IsNotNull() && dto.open) { appear = dto.open; }

			FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.DAILY_LOGIN);

			ListenPush<DailyLoginDTO>(DailyLoginDTO._DTOID_, OnDailyLoginDTO);
			mSEG.onEnterGame.AddHandler(
				() =>
				{
					CommonExtensions.RunAsJob(DoOpenDailyLogin());
				});

			yield break;
		}

		IEnumerator<Yieldable> DoOpenDailyLogin()
		{
			// Waits half a second after entering the game before checking whether to open the
			// popup.
			yield return Jobs.WaitSecond(0.5f);
			// The prompt value comes from this service's own GetFuncPromptValue, so the popup
			// opens only when claims remain and PowerAwardEnd is set.
			if (FuncPromptService.Ins.GetValue(FuncPromptType.DAILY_LOGIN) > 0)
			{
				mSGViewFacade.OpenDailyLogin();
			}
		}

		void OnDailyLoginDTO(DailyLoginDTO dto)
		{
			appear = dto.open;
			mDLEG.onDailyLoginAppeard.Trigger(this);
		}

		protected override void Stop()
		{
		}

		int FuncPromptProvider.GetFuncPromptValue(FuncPromptType type)
		{
			// Reports the remaining claim count, but only once mTAS.PowerAwardEnd is true;
			// otherwise 0.
			if (mTAS.PowerAwardEnd) { return (int)mRS.GetResourceNum(ResourcesType.LOGIN_AWARD_TIMES); }
			return 0;
		}
	}
}
