/*
 * Keeps the player's friend list, the gifts they can collect and a locally saved list of map
 * marks, and runs each friend action against the remote friend service. Capped actions check a
 * local limit first and either open a prompt or start a JobCenter coroutine. On success that
 * coroutine updates friendSet, giftSet or GainedGiftNum and fires the matching FriendEventGroup
 * event. Full refreshes go through HandleFriendListDTO, which rebuilds both sets from one server
 * list. Marks are loaded from player prefs when boot finishes and written back as '|'-joined JSON
 * when they change.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MFriend.Domain;
using FF.Common;
using FF.Common.Stream;
using FF.Event;
using FF.IOC.Injection;
using FF.Pool;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MFriend {
	internal class FriendService : PushReceiverService, FuncPromptProvider {

		/// <summary>
		/// Player-pref key under which the mark list is saved and read back at boot.
		/// </summary>
		public static readonly string MARK_INFO = "MARK_INFO";

		[Inject]
		private SG.Server.Service.FriendRemoteService mFriendRS;
		[Inject]
		private FriendEventGroup mFriendEG;
		[Inject]
		private SGViewFacade mViewFacade;
		[Inject]
		private M.MPlayer.PlayerEventGroup mPlayerEG;
		[Inject]
		private SG.System.SystemEventGroup mSystemEG;

		/// <summary>
		/// Friends keyed by player ID; the send-gift coroutines look entries up here by the IDs
		/// they are given or that the server returns.
		/// </summary>
		private DataSet<long, Friend> friendSet = new DataSet<long, Friend>();
		/// <summary>
		/// Collectable gifts keyed by player ID, since DoGainGift passes a player ID to GetData.
		/// </summary>
		private DataSet<long, FriendGift> giftSet = new DataSet<long, FriendGift>();

		/// <summary>
		/// Newest mark first; AddMark keeps at most one entry per position.
		/// </summary>
		private IList<MarkInfo> markInfoList = new List<MarkInfo>();

		public FriendService() {
		}

		public void RequestInfo() {
			JobCenter.Ins.RunJob(DoRequestInfo());
		}

		/// <summary>
		/// Yielding the pending result resumes the job only after the server answers; a failed call
		/// leaves all local state unchanged.
		/// </summary>
		private IEnumerator<Yieldable> DoRequestInfo() {
			var result = mFriendRS.GetFriendInfo();
			yield return result;
			if(result.Succeed) {
				HandleFriendListDTO(result.Response.GetBody<Server.DTO.FriendListDTO>());
			}
		}

		/// <summary>
		/// GainedGiftNum is taken from the server here, replacing any local increments made by
		/// DoGainGift. The gift event fires inside HandleGiftListDTO, before the friend event
		/// below.
		/// </summary>
		private void HandleFriendListDTO(Server.DTO.FriendListDTO dto) {
			GainedGiftNum = dto.gainTimes;
			friendSet.Update(dto.friendList, CreateFriend, UpdateFriend);
			HandleGiftListDTO(dto.giftList);
			mFriendEG.OnFriendListChanged.Trigger(this);
		}

		private Friend CreateFriend(Server.DTO.FriendDTO dto) {
			return new Friend(dto, false);
		}

		private void UpdateFriend(Friend friend, Server.DTO.FriendDTO dto) {
			friend.Update(dto, false);
		}

		private void HandleGiftListDTO(List<Server.DTO.FriendGiftDTO> list) {
			giftSet.Update(list, CreateFriendGift, UpdateFriendGift);
			mFriendEG.OnFriendGiftListChanged.Trigger(this);
		}

		private FriendGift CreateFriendGift(Server.DTO.FriendGiftDTO dto) {
			return new FriendGift(dto);
		}

		private void UpdateFriendGift(FriendGift gift, Server.DTO.FriendGiftDTO dto) {
			gift.Update(dto);
		}

		public Stream<Friend> FriendStream { get { return friendSet.Stream; } }

		/// <summary>
		/// Orders collectable gifts ahead of collected ones: for a collectable a and a collected b
		/// the comparer returns -1, and equal flags return 0.
		/// </summary>
		public Stream<FriendGift> GiftStream { get { return giftSet.Stream.Sort((a, b) => { return a.CanGain == b.CanGain ? 0 : (a.CanGain ? -1 : 1); }); } }

		/// <summary>
		/// Caps are read from the Local table on every access and cast to int.
		/// </summary>
		public int MaxFriendNum { get { return (int)Local.Ins ["FRIEND_VIEW_MAX_FRIEND_NUM"]; } }

		public int MaxGainGiftNum { get { return (int)Local.Ins ["FRIEND_VIEW_MAX_GAIN_GIFT_NUM"]; } }

		public int MaxSendGiftNum { get { return (int)Local.Ins ["FRIEND_VIEW_MAX_SEND_GIFT_NUM"]; } }

		public int GainedGiftNum { get; private set; }

		public void SearchPlayer(string name) {
			JobCenter.Ins.RunJob(DoSearchPlayer(name));
		}

		private IEnumerator<Yieldable> DoSearchPlayer(string name) {
			var result = mFriendRS.FindFriend(name);
			yield return result;
			if(result.Succeed) {
				// The found player is built with the search flag set and kept out of friendSet;
				// the friend-list event is reused so views showing the search result refresh.
				SearchFriend = new Friend(result.Response.GetBody<Server.DTO.FriendDTO>(), true);
				mFriendEG.OnFriendListChanged.Trigger(this);
			}
		}

		public Friend SearchFriend { get; private set; }

		public void ClearSearchFriend() {
			SearchFriend = null;
		}

		public void AddFriend(long playerID) {
			// Counts current friends against the cap; with a cap of 50 and 50 friends the prompt
			// opens and no request is sent.
			if(FriendStream.Count() >= MaxFriendNum) {
				mViewFacade.OpenPrompt("FRIEND_VIEW_MAX_FRIEND_NUM_PROMPT".GetLan());
			} else {
				JobCenter.Ins.RunJob(DoAddFriend(playerID));
			}
		}

		private IEnumerator<Yieldable> DoAddFriend(long playerID) {
			var result = mFriendRS.AddFriend(playerID);
			yield return result;
			if(result.Succeed) {
				mViewFacade.OpenPrompt("COMMON_ADD_SUCCESS_PROMPT".GetLan());
				// The server answers with the full friend list, so the whole state is rebuilt
				// rather than one friend being inserted.
				HandleFriendListDTO(result.Response.GetBody<Server.DTO.FriendListDTO>());
			}
		}

		public void DeleteFriend(long playerID) {
			JobCenter.Ins.RunJob(DoDeleteFriend(playerID));
		}

		private IEnumerator<Yieldable> DoDeleteFriend(long playerID) {
			var result = mFriendRS.DeleteFriend(playerID);
			yield return result;
			if(result.Succeed) {
				mViewFacade.OpenPrompt("COMMON_DELETE_SUCCESS_PROMPT".GetLan());
				HandleFriendListDTO(result.Response.GetBody<Server.DTO.FriendListDTO>());
			}
		}

		/// <summary>
		/// Counts friends that can no longer receive a gift, meaning ones already sent to; with
		/// MaxSendGiftNum 5, five such friends make this true and block both send paths.
		/// </summary>
		public bool IsMaxSend() {
			return friendSet.Stream.Filter(i => {
				return !i.CanSend;
			}).Count() >= MaxSendGiftNum;
		}

		public void SendAllGift() {
			if(IsMaxSend()) {
				mViewFacade.OpenPrompt("FRIEND_VIEW_MAX_SEND_GIFT_NUM_PROMPT".GetLan());
			} else {
				JobCenter.Ins.RunJob(DoSendAllGift());
			}
		}

		private IEnumerator<Yieldable> DoSendAllGift() {
			var result = mFriendRS.PresentAllGift();
			yield return result;
			if(result.Succeed) {
				var response = result.Response.GetBody<Server.DTO.SendGiftResultDTO>();
				// Only IDs the server reports as sent are marked, and IDs missing from friendSet
				// are skipped.
				response.friendList.Stream().ForEach(i => {
					if(friendSet.HasData(i)) {
						friendSet.GetData(i).SetSended();
					}
				});
				mFriendEG.OnFriendListChanged.Trigger(this);
				mViewFacade.OpenPrompt("FRIEND_VIEW_SEND_GIFT_SUCCESS_PROMPT".GetLan());
			}
		}

		public void SendGift(long playerID) {
			if(IsMaxSend()) {
				mViewFacade.OpenPrompt("FRIEND_VIEW_MAX_SEND_GIFT_NUM_PROMPT".GetLan());
			} else {
				JobCenter.Ins.RunJob(DoSendGift(playerID));
			}
		}

		private IEnumerator<Yieldable> DoSendGift(long playerID) {
			var result = mFriendRS.Present(playerID);
			yield return result;
			if(result.Succeed) {
				// Marks the local friend as sent so IsMaxSend counts it without a refresh.
				friendSet.GetData(playerID).SetSended();
				mFriendEG.OnFriendListChanged.Trigger(this);
				mViewFacade.OpenPrompt("FRIEND_VIEW_SEND_GIFT_SUCCESS_PROMPT".GetLan());
			}
		}

		public void GainGift(long playerID) {
			if(GainedGiftNum >= MaxGainGiftNum) {
				mViewFacade.OpenPrompt("FRIEND_VIEW_MAX_GAIN_GIFT_NUM_PROMPT".GetLan());
			} else {
				JobCenter.Ins.RunJob(DoGainGift(playerID));
			}
		}

		private IEnumerator<Yieldable> DoGainGift(long playerID) {
			var result = mFriendRS.GainGift(playerID);
			yield return result;
			if(result.Succeed) {
				giftSet.GetData(playerID).SetGained();
				// Bumps the count locally instead of refetching; DoGainAllGift and
				// HandleFriendListDTO overwrite it with the server's gainTimes.
				GainedGiftNum += 1;
				mFriendEG.OnFriendGiftListChanged.Trigger(this);
				mViewFacade.OpenPrompt("FRIEND_VIEW_GAIN_GIFT_SUCCESS_PROMPT".GetLan());
			}
		}

		public void GainAllGift() {
			if(GainedGiftNum >= MaxGainGiftNum) {
				mViewFacade.OpenPrompt("FRIEND_VIEW_MAX_GAIN_GIFT_NUM_PROMPT".GetLan());
			} else {
				JobCenter.Ins.RunJob(DoGainAllGift());
			}
		}

		private IEnumerator<Yieldable> DoGainAllGift() {
			var result = mFriendRS.GainAllGift();
			yield return result;
			if(result.Succeed) {
				var response = result.Response.GetBody<Server.DTO.GainGiftResultDTO>();
				response.friendList.Stream().ForEach(i => {
					if(giftSet.HasData(i)) {
						giftSet.GetData(i).SetGained();
					}
				});
				// Takes the server's gainTimes instead of adding the number of collected IDs to
				// the local count.
				GainedGiftNum = response.gainTimes;
				mFriendEG.OnFriendGiftListChanged.Trigger(this);
				mViewFacade.OpenPrompt("FRIEND_VIEW_GAIN_GIFT_SUCCESS_PROMPT".GetLan());
			}
		}

		public void AddMark(MarkInfo markInfo) {
			// Removing any mark at the same position first keeps one mark per position; the new
			// mark then goes to the front of the list.
			DeleteMark(markInfo.Position);
			markInfoList.Insert(0, markInfo);
			mViewFacade.OpenPrompt("FRIEND_VIEW_MARK_SUCCESS".GetLan());
			SaveMarkInfoList();
		}

		public void DeleteMark(Pos pos) {
			// The MatchAny check guards RemoveAt, so a position with no mark changes nothing and
			// triggers no save.
			var exist = markInfoList.Stream().MatchAny(info => {
				return info.Position == pos;
			});
			if(exist) {
				markInfoList.RemoveAt(markInfoList.SearchIndex(info => {
					return info.Position == pos;
				}));
				SaveMarkInfoList();
			}
		}

		/// <summary>
		/// ALL, or any type not listed, returns a new list of every mark; the other types filter on
		/// the mark's select flags.
		/// </summary>
		public IList<MarkInfo> GetMarkInfoList(MarkType type) {
			switch(type) {
			case MarkType.FRIEND: {
					return markInfoList.Stream().Filter(info => { return info.IsSelectFriend; }).ToList();
				}
			case MarkType.ENEMY: {
					return markInfoList.Stream().Filter(info => { return info.IsSelectEnemy; }).ToList();
				}
			case MarkType.MINE: {
					return markInfoList.Stream().Filter(info => { return info.IsSelectMine; }).ToList();
				}
			default: {
					return markInfoList.Stream().ToList();
				}
			}
		}

		private void SaveMarkInfoList() {
			// Each mark is serialized with JsonUtility and the pieces are joined with '|', the
			// same separator the boot loader splits on.
			var str = GetMarkInfoList(MarkType.ALL).Stream().Map(JsonUtility.ToJson).ToList().ToString("|");
			PrefStore.ForPlayer().SetPref(MARK_INFO, str, true);
		}

		public MarkInfo GetMarkInfoByPos(Pos pos) {
			return markInfoList.Stream().Filter(info => {
				return info.Position == pos;
			}).GetFirst().Value;
		}

		protected override IEnumerator<Yieldable> DoStart() {
			FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.FRIEND_BLESS);
			// Only FRIEND_BLESS reminders trigger a refresh of the friend info.
			mPlayerEG.onNewRemind.AddHandler(OnNewRemind).Filter((source, type) => {
				return type == FuncPromptType.FRIEND_BLESS;
			});
			mSystemEG.onBootFinish.AddHandler(() => {
				// Saved marks are appended in stored order, which keeps the list newest first;
				// blank pieces and null parse results are skipped.
				if((PrefStore.ForPlayer().GetPref(MARK_INFO)).IsNotNull()) {
					var str = (string)PrefStore.ForPlayer().GetPref(MARK_INFO);
					if(str.IsStrNotBlank()) {
						str.Split('|').Stream().Filter(CommonExtensions.IsStrNotBlank).ForEach(info => {
							var markInfo = JsonUtility.FromJson<MarkInfo>(info);
							if(markInfo.IsNotNull()) {
								markInfoList.Add(markInfo);
							}
						});
					}
				}
			}, 0, true);
			yield break;
		}

		private void OnNewRemind() {
			RequestInfo();
		}

		protected override void DoStop() {
			// Clears the in-memory marks and detaches the reminder handler added in DoStart; the
			// saved pref is left untouched.
			markInfoList.Clear();
			mPlayerEG.onNewRemind.RemoveHandler(OnNewRemind);
		}

		public int GetFuncPromptValue(FuncPromptType type) {
			// Reports collectable gifts only while under the collection cap; with a cap of 10 and
			// 10 already collected it returns 0 even if gifts are waiting.
			if(type == FuncPromptType.FRIEND_BLESS && GainedGiftNum < MaxGainGiftNum) {
				return GiftStream.Filter(gift => {
					return gift.CanGain;
				}).ToList().Count;
			}
			return 0;
		}
	}
}
