/*
 * Keeps the client-side copy of the player's legion: the current Legion item, its member and
 * applicant lists, and the set of legion IDs the player has applied to. Each public command
 * schedules a coroutine on JobCenter. The coroutine calls LegionRemoteService, yields until the
 * result arrives, and on success changes the local state and fires a LegionEventGroup event so
 * views can refresh. DoStart must run first, because it creates the collections and the shared
 * LegionModel, seeds the legion from the startup game DTO, and registers the building, function
 * and push handlers. After that, server pushes of LegionMemberInfoDTO can replace or clear the
 * legion at any time.
 */
using System;
using System.Collections.Generic;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Pool;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.FuncPrompt;

namespace Assets.Src.SG.M.MLegion {
	/// <summary>
	/// Serves as the item provider for LEGION items, returning the current legion, and as the
	/// function-prompt provider for LEGION.
	/// </summary>
	internal class LegionService : PushReceiverService, ItemProvider, FuncPromptProvider {
		/// <summary>
		/// Null while the player has no legion; IsChief, UpdateLegion and the member-count updates
		/// dereference it, so callers rely on HasLegion first.
		/// </summary>
		private Legion legion;
		private List<LegionMember> memberList;
		private List<LegionApplicant> applicantList;

		/// <summary>
		/// Replaced wholesale by DoGetMemberApplyInfo and extended by each successful
		/// DoApplyLegion.
		/// </summary>
		private HashSet<long> applyIDList;

		[Inject(false)]
		private SGViewFacade mViewFacade;
		
		[Inject(false)]
		private BuildingEventGroup mBEG;
		
		[Inject(false)]
		private PlayerService ps;

		[Inject(false)]
		private LegionRemoteService lrs;

		[Inject(false)]
		private RankService rs;

		[Inject(false)]
		private ItemService mIS;

		[Inject(false)]
		private ResourcesService mRS;

		[Inject(false)]
		private LegionEventGroup leg;
		
		[Inject(false)]
		private GameDTOHolder gameDTOHolder;

		[Inject(false)]
		private FloatService mFS;

		[Inject(false)]
		private ViewService mVS;

		/// <summary>
		/// Created in DoStart and passed into every new Legion, so all Legion instances share this
		/// model registered with the item service.
		/// </summary>
		private LegionModel model;

		/// <summary>
		/// Set from receivedJoinAward in the startup DTO and again from each pushed or returned
		/// LegionMemberInfoDTO.
		/// </summary>
		private bool joinAwardGained;

		public LegionService()
		{
		}

		public Legion Legion { get{ return legion; } }

		public bool JoinAwardGained { get{ return joinAwardGained; } }

		public bool HasLegion { get{ return legion.IsNotNull(); } }

		/// <summary>
		/// Compares the chief by name, not by player ID, and throws when legion is null.
		/// </summary>
		public bool IsChief {
			get {
				return legion.ChiefName == ps.Player.Name;
			}
		}

		/// <summary>
		/// Depends on MySelf, so memberList must already hold the local player, for example after
		/// GetLegionMembers.
		/// </summary>
		public bool IsViceChief {
			get {
				return MySelf.Position == LegionPosition.VICE_CHIEF;
			}
		}	

		public List<LegionMember> MemberList{
			get {
				return memberList;
			}
		}

		public bool IsMySelf(LegionMember member){
			return member.PlayerID == ps.Player.PlayerID;
		}

		/// <summary>
		/// Checks HasLegion first, so this returns false instead of throwing when no legion is
		/// held.
		/// </summary>
		public bool IsSameLegion(long legionID){
			return HasLegion && legion.ID == legionID;
		}

		/// <summary>
		/// Scans memberList for the entry whose PlayerID equals the local player's ID.
		/// </summary>
		public LegionMember MySelf{
			get {
				return memberList.Stream()
					.Filter(legionMember => {
						return IsMySelf(legionMember);
					}).GetFirst().Value;
			}
		}

		public List<LegionApplicant> ApplicantList { get{ return applicantList; } }

		public bool HasApplyLegion(long id){
			return applyIDList.Contains(id);
		}

		public Rank LegionRank { get{ return rs.GetRank(SGRankType.LEGION_RANK); } }

		/// <summary>
		/// This and the commands below only schedule their Do coroutine and return at once; results
		/// arrive later through LegionEventGroup events or callbacks.
		/// </summary>
		public void CreateLegion(string name, string notice, LegionAcceptType acceptType, LegionCreateType createType) {			
			JobCenter.Ins.RunJob(DoCreateLegion(name, notice, acceptType, createType));
		}

		public void ApplyLegion(long legionID) {		
			JobCenter.Ins.RunJob(DoApplyLegion(legionID));
		}

		/// <summary>
		/// Skipped with no legion, so memberList keeps its previous contents.
		/// </summary>
		public void GetLegionMembers(){
			if (HasLegion) {
				JobCenter.Ins.RunJob(DoGetLegionMembers());
			}
		}

		public void GetApplicants(){		
			JobCenter.Ins.RunJob(DoGetApplicants());
		}

		public void AcceptApplicant(long applicantID){
			JobCenter.Ins.RunJob(DoAcceptApplicant(applicantID));
		}

		public void RejectApplicant(long applicantID) {
			JobCenter.Ins.RunJob(DoRejectApplicant(applicantID));
		}

		public void RejectAllApplicant() {
			JobCenter.Ins.RunJob(DoRejectAllApplicant());
		}

		public void KickOutMember(long memberID, Action onKickOut = null){
			JobCenter.Ins.RunJob(DoKickOut(memberID, onKickOut));
		}

		public void TransferChief(long memberID, Action onTransfer = null){
			JobCenter.Ins.RunJob(DoTransferChief(memberID, onTransfer));
		}

		public void ChangeLegionSetting(LegionSettingDTO dto) {
			JobCenter.Ins.RunJob(DoChangeSetting(dto));
		}

		/// <summary>
		/// Changes only level, construction and member cap in place, then raises onLegionChanged;
		/// requires a current legion.
		/// </summary>
		public void UpdateLegion(int level, long constructions, int maxMemberNum) {
			legion.Level = level;
			legion.Constructions = constructions;
			legion.MaxMemberNum = maxMemberNum;
			
			leg.onLegionChanged.Trigger(this);
		}

		public void Promotion(LegionPosition position){
			JobCenter.Ins.RunJob(DoPromotion(position));
		}

		public void Appoint(long memberID, LegionPosition position) {
			JobCenter.Ins.RunJob(DoAppoint(memberID, position));
		}

		public void ReceiveJoinAward() {
			JobCenter.Ins.RunJob(DoReceiveJoinAward());
		}

		public void GetLegion() {
			JobCenter.Ins.RunJob(DoGetLegion());
		}	

		public void Recruit() {
			JobCenter.Ins.RunJob(DoRecruit());
		}

		IEnumerator<Yieldable> DoRecruit() {
			var result = lrs.Recruit();
			yield return result;
			if (result.Succeed) {								
				mFS.Float("LEGION_SEND_RECRUIT_INFO".GetLan());
			}
		}

		/// <summary>
		/// Refreshes the capacity supplier and the award flag, then makes a new Legion only when
		/// the pushed ID differs from the held one, so an unchanged legion keeps its cached
		/// details; no event is fired here.
		/// </summary>
		void OnPushLegionMemberInfoDTO(LegionMemberInfoDTO dto) {
			CapacityStore.Ins.AddOrUpdateSupplier(dto.capacityItem);
			joinAwardGained = dto.receivedJoinAward;

			// For example, id 42 while holding 42 keeps the instance, id 42 while holding 7
			// replaces it, and id 0 or below sets legion to null.
			if (dto.legion.id > 0) {
				if (!IsSameLegion(dto.legion.id)) {
					legion = new Legion(model, dto.legion.id, dto.legion.name);
				}
			} else {
				legion = null;
			}
		}

		IEnumerator<Yieldable> DoReceiveJoinAward() {
			var result = lrs.ReceiveJoinAward();
			yield return result;
			if (result.Succeed) {				
				mFS.Float("COMMON_GAIN_REWARD_SUCCESS_PROMPT".GetLan());
				// Reuses the push handler to apply the returned member info before announcing the
				// change.
				OnPushLegionMemberInfoDTO(result.Response.GetBody<LegionMemberInfoDTO>());
				leg.onLegionChanged.Trigger(this);
			}
		}	

		IEnumerator<Yieldable> DoAppoint(long memberID, LegionPosition position) {
			var result = lrs.Appoint(memberID, (int) position);
			yield return result;
			if (result.Succeed) {				
				LegionMemberDTO memberDTO = result.Response.GetBody<LegionMemberDTO>();
				// Only members whose PlayerID matches the returned DTO are updated; the rest of
				// the list is untouched.
				foreach (LegionMember member in memberList) {
					if (member.PlayerID == memberDTO.playeID) {
						UpdateLegionMember(member, memberDTO);
					}
				}
				mFS.Float("LEGION_POSITION_APPOINT_INFO".GetLan());
				leg.onLegionMemberChanged.Trigger(this);
			}
		}		

		IEnumerator<Yieldable> DoPromotion(LegionPosition position) {
			var result = lrs.Promotion((int) position);
			yield return result;
			if (result.Succeed) {				
				LegionMemberDTO memberDTO = result.Response.GetBody<LegionMemberDTO>();
				foreach (LegionMember member in memberList) {
					if (member.PlayerID == memberDTO.playeID) {
						UpdateLegionMember(member, memberDTO);
					}
				}
				mFS.Float("LEGION_POSITION_PROMOTION_INFO".GetLan());
				leg.onLegionMemberChanged.Trigger(this);
			}
		}		

		IEnumerator<Yieldable> DoChangeSetting(LegionSettingDTO dto) {			
			var result = lrs.Setting(dto);
			yield return result;
			if (result.Succeed) {				
				LegionDTO legionDTO = result.Response.GetBody<LegionDTO>();
				UpdateLegion(legionDTO);

				leg.onLegionChanged.Trigger(this);
			}
		}		

		IEnumerator<Yieldable> DoTransferChief(long memberID, Action onTransfer) {
			var result = lrs.TransferChief(memberID);
			yield return result;
			if (result.Succeed) {
				LegionMemberListDTO listDTO = result.Response.GetBody<LegionMemberListDTO>();
				// The response carries several members; each one found in memberList is updated in
				// place, and entries with no local match are ignored.
				foreach (LegionMemberDTO memberDTO in listDTO.members) {
					foreach (LegionMember member in memberList) {
						if (member.PlayerID == memberDTO.playeID) {
							UpdateLegionMember(member, memberDTO);
						}
					}
				}

				// The callback runs before onLegionMemberChanged fires.
				if (onTransfer.IsNotNull()) {
					onTransfer();
				}

				leg.onLegionMemberChanged.Trigger(this);
			}
		}

		/// <summary>
		/// Removes the member locally and decrements MemberNum instead of fetching the list again.
		/// </summary>
		IEnumerator<Yieldable> DoKickOut(long memberID, Action onKickOut) {
			var result = lrs.KickOut(memberID);
			yield return result;
			if (result.Succeed) {
				foreach (LegionMember member in memberList) {
					if (member.PlayerID == memberID) {
						// The break matters: continuing the foreach after Remove would make the
						// enumerator throw.
						memberList.Remove(member);
						break;
					}
				}

				if (onKickOut.IsNotNull()) {
					onKickOut();
				}
				mFS.Float("LEGION_KICKOUT_INFO".GetLan());

				legion.MemberNum--;

				leg.onLegionMemberChanged.Trigger(this);
			}
		}

		IEnumerator<Yieldable> DoRejectAllApplicant() {
			var result = lrs.RejectAllApplication();
			yield return result;
			if (result.Succeed) {
				applicantList.Clear();
				leg.onLegionApplicantChanged.Trigger(this);
			}
		}

		/// <summary>
		/// With an empty applicant list no request is sent at all.
		/// </summary>
		IEnumerator<Yieldable> DoRejectApplicant(long applicantID) {
			if (applicantList.Count > 0) {
				var result = lrs.RejectApplication(applicantID);
				yield return result;
				if (result.Succeed) {
					foreach (LegionApplicant applicant in applicantList) {						
						if (applicant.PlayerID == applicantID) {
							applicantList.Remove(applicant);
							break;
						}
					}
					leg.onLegionApplicantChanged.Trigger(this);	
				}
			}
		}

		/// <summary>
		/// Adds the member built from the response and bumps MemberNum, then drops the matching
		/// applicant. onLegionMemberChanged fires before the increment, so its handlers see the old
		/// count.
		/// </summary>
		IEnumerator<Yieldable> DoAcceptApplicant(long applicantID) {			
			var result = lrs.Accept(applicantID);
			yield return result;
			if (result.Succeed) {				
				LegionMemberDTO memberDTO = result.Response.GetBody<LegionMemberDTO>();

				memberList.Add(CreateLegionMember(memberDTO));

				leg.onLegionMemberChanged.Trigger(this);
				legion.MemberNum++;
				foreach (LegionApplicant applicant in applicantList) {					
					if (applicant.PlayerID == applicantID) {
						applicantList.Remove(applicant);
						break;
					}
				}
				leg.onLegionApplicantChanged.Trigger(this);				
			}
		}

		/// <summary>
		/// Clears and rebuilds the applicant list; a blank response still leaves it empty and fires
		/// the event.
		/// </summary>
		IEnumerator<Yieldable> DoGetApplicants() {
			var result = lrs.GetApplicants();
			yield return result;
			if (result.Succeed) {
				applicantList.Clear();
				
				ApplicantListDTO listDTO = result.Response.GetBody<ApplicantListDTO>();

				if (listDTO.applicants.IsNotBlank()) {
					foreach (ApplicantDTO build in listDTO.applicants) {
						LegionApplicant applicant = new LegionApplicant();
						applicant.PlayerID = build.playerID;
						applicant.Name = build.name;
						applicant.Level = build.level;
						applicant.Power = build.power;
						
						applicantList.Add(applicant);
					}
				}
				leg.onLegionApplicantChanged.Trigger(this);
			}
		}

		IEnumerator<Yieldable> DoGetLegionMembers() {			
			var result = lrs.GetLegionMembers();
			yield return result;
			if (result.Succeed) {								
				LegionMemberListDTO listDTO = result.Response.GetBody<LegionMemberListDTO>();
				// Clearing before the null and blank checks means a missing list leaves memberList
				// empty, and the event fires either way.
				memberList.Clear();
				if (listDTO.IsNotNull() && listDTO.members.IsNotBlank()) {
					foreach (LegionMemberDTO build in listDTO.members) {
						memberList.Add(CreateLegionMember(build));
					}
				}
				
				leg.onLegionMemberChanged.Trigger(this);
			}
		}

		/// <summary>
		/// Copies every display field from the DTO; OfflineDay is set only for offline members.
		/// </summary>
		LegionMember CreateLegionMember(LegionMemberDTO memberDTO) {
			LegionMember member = new LegionMember();
			member.PlayerID = memberDTO.playeID;
			member.Head = memberDTO.head;
			member.Name = memberDTO.name;
			member.Position = (LegionPosition) memberDTO.position;
			member.Gender = (Gender) memberDTO.gender;
			member.Level = memberDTO.level;
			member.Online = memberDTO.online;
			member.Power = memberDTO.power;
			member.WeekContrs = memberDTO.weekContrs;
			member.DailyActi = memberDTO.dailyActi;

			if (!member.Online) {
				TimeSpan distance = GameClock.GameTime.GetDateTime().Subtract(memberDTO.offlineTime.GetDateTime());
				// Rounds partial days up: offline for 1.2 days gives 2, and 0.0 days gives 0.
				member.OfflineDay = (int) Mathf.CeilToInt((float)distance.TotalDays);
			}
			
			return member;
		}

		/// <summary>
		/// Unlike CreateLegionMember, this leaves Head, Name and Gender as they were, and
		/// OfflineDay keeps its old value while the member is online.
		/// </summary>
		void UpdateLegionMember(LegionMember member, LegionMemberDTO memberDTO) {
			member.Position = (LegionPosition) memberDTO.position;
			member.Level = memberDTO.level;
			member.Power = memberDTO.power;
			member.Online = memberDTO.online;
			member.WeekContrs = memberDTO.weekContrs;
			member.DailyActi = memberDTO.dailyActi;

			if (!member.Online) {
				TimeSpan distance = GameClock.GameTime.GetDateTime().Subtract(memberDTO.offlineTime.GetDateTime());
				member.OfflineDay = (int) Mathf.CeilToInt((float)distance.TotalDays);
			}
		}

		IEnumerator<Yieldable> DoApplyLegion(long legionID) {			
			var result = lrs.Apply(legionID);
			yield return result;
			if (result.Succeed) {								
				mFS.Float("LEGION_APPLY_INFO".GetLan());
				// The legion ID is recorded only after the server accepts the request.
				applyIDList.Add(legionID);
				BooleanListDTO listDTO = result.Response.GetBody<BooleanListDTO>();
				// When the first boolean in the response is true, the create view closes, the
				// legion is fetched and the legion view opens without waiting for the fetch.
				if (listDTO.values[0]) {					
					mVS.CloseView("LEGION_CREATE");
					JobCenter.Ins.RunJob(DoGetLegion());
					mViewFacade.OpenLegion(0);
				}
			}
		}

		IEnumerator<Yieldable> DoCreateLegion(string name, string notice, LegionAcceptType acceptType, LegionCreateType createType) {			
			var result = lrs.Create(name, notice, (int) acceptType, (int) createType);
			yield return result;
			if (result.Succeed) {				
				LegionDTO legionDTO = result.Response.GetBody<LegionDTO>();
				// Always builds a fresh Legion from the response, replacing any held instance,
				// before filling its fields.
				legion = new Legion(model, legionDTO.id, legionDTO.name);
				UpdateLegion(legionDTO);

				leg.onLegionCreated.Trigger(this);		

				// Defers opening the legion view by one more step of the job, after
				// onLegionCreated handlers have run.
				yield return null;
				mViewFacade.OpenLegion(0);
			}
		}

		/// <summary>
		/// Must run before any other member, since the collections and model stay null until here.
		/// </summary>
		protected override IEnumerator<Yieldable> DoStart() {
			mIS.RegisterItemProvider(this, SGItemType.LEGION);
			FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.LEGION);

			applyIDList = new HashSet<long>();
			memberList = new List<LegionMember>();
			applicantList = new List<LegionApplicant>();
			model = new LegionModel();
			mIS.AddModel(model);			
			
			LegionMemberInfoDTO legionMemberInfoDTO = gameDTOHolder.GameDTO.legionMember;
			if (legionMemberInfoDTO.IsNotNull()) {
				CapacityStore.Ins.AddOrUpdateSupplier(legionMemberInfoDTO.capacityItem);
				// The startup DTO leaves legion null when its ID is 0 or below.
				if(legionMemberInfoDTO.legion.id > 0) {
					legion = new Legion(model, legionMemberInfoDTO.legion.id, legionMemberInfoDTO.legion.name);
				}
				joinAwardGained = legionMemberInfoDTO.receivedJoinAward;
			}
			mBEG.onEntry.AddHandler(OnEntryBuildingHandler);
			leg.onLegionFuncOpend.AddHandler(LegionFuncOpendHandler);
			// From here on, server pushes of member info go to OnPushLegionMemberInfoDTO.
			AddOnPush<LegionMemberInfoDTO>(OnPushLegionMemberInfoDTO);
			yield return null;
		}

		protected override void DoStop() {
			mBEG.onEntry.RemoveHandler(OnEntryBuildingHandler);
			leg.onLegionFuncOpend.RemoveHandler(LegionFuncOpendHandler);
		}

		/// <summary>
		/// Ignores itemID and returns the current legion, which may be null.
		/// </summary>
		Item ItemProvider.GetSingleItem(int itemID) {
			return legion;
		}

		/// <summary>
		/// Handles only function IDs 1 and 4; any other ID does nothing.
		/// </summary>
		void LegionFuncOpendHandler(object sender, int funcItemID) {
			if (funcItemID == 1) {
				mViewFacade.OpenLegionShop(0);
			} else if (funcItemID == 4) {
				mViewFacade.OpenCapital(0);
			}
		}

		/// <summary>
		/// Both branches open their view immediately rather than waiting for the fetch they start.
		/// </summary>
		void OnEntryBuildingHandler(Building building) {
			if (building.TypeModel.Type == BuildingType.LEGION) {
				if (HasLegion) {
					JobCenter.Ins.RunJob(DoGetLegion());
					mViewFacade.OpenLegion(0);
				} else {
					JobCenter.Ins.RunJob(DoGetMemberApplyInfo());
					mViewFacade.OpenLegionCreate(0);
				}
			}
		}

		IEnumerator<Yieldable> DoGetMemberApplyInfo() {
			var result = lrs.GetMemberApplyInfo();
			yield return result;
			if (result.Succeed) {							
				LegionMemberApplyInfoDTO memberApplyInfo = result.Response.GetBody<LegionMemberApplyInfoDTO>();
				// Replaces the whole set with the server's list instead of merging it.
				applyIDList = memberApplyInfo.applyIDList.Stream().ToSet();
			}
		}

		IEnumerator<Yieldable> DoGetLegion() {		
			var result = lrs.GetLegion();
			yield return result;
			if (result.Succeed) {								
				LegionDTO legionDTO = result.Response.GetBody<LegionDTO>();
				// Keeps the existing Legion instance when one is held and creates one only when
				// none is, then overwrites its fields.
				if (!HasLegion) {
					legion = new Legion(model, legionDTO.id, legionDTO.name);					
				}
				UpdateLegion(legionDTO);

				leg.onLegionChanged.Trigger(this);
			}
		}

		/// <summary>
		/// Copies every DTO field onto the current legion, so the caller must make sure legion is
		/// non-null.
		/// </summary>
		private void UpdateLegion(LegionDTO dto) {
			legion.ChiefName = dto.chiefName;
			legion.MemberNum = dto.memberNum;
			legion.AccpetType = (LegionAcceptType) dto.acceptType;
			legion.AcceptLevelLimit = dto.acceptLevelLimit;
			legion.AcceptPowerLimit = dto.acceptPowerLimit;
			legion.Notice = dto.notice;
			legion.Level = dto.level;
			legion.TopLevel = dto.topLevel;
			legion.Rank = dto.rank;
			legion.Constructions = dto.constructions;
			legion.MaxMemberNum = dto.maxMemberNum;
		}

		/// <summary>
		/// Returns 1 when in a legion and 0 otherwise.
		/// </summary>
		int FuncPromptProvider.GetFuncPromptValue(FuncPromptType type) {
			if (HasLegion) {
				return 1;
			}
			return 0;
		}
	}
}
