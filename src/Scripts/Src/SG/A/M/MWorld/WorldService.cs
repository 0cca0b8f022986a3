/*
 * Keeps a client-side cache of world map places, quest tasks, homelands and capital state. The
 * cache is filled from the startup game DTO, from server push messages and from the results of
 * remote calls. DoStart builds the areas, dictionaries and homelands, then registers the push
 * handlers; DoStop resets the state. Places load lazily per chunk through GetPlacesAsync, which
 * requests only chunks not yet marked and fills gaps with ornamental places. Quest DTOs become
 * QuestTask entries; updates to the player's own tasks raise world events and refresh the Going
 * and Collecting flags of cached places.
 */
using FF.Common;
using FF.Common.Stream;
using FF.Worker;
using FF.IOC.Injection;
using System.Collections.Generic;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MCommon.Base;

using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MWorld
{
	/// <summary>
	/// DoStart and DoStop override lifecycle hooks of PushReceiverService; DoStart is where every
	/// collection below is created.
	/// </summary>
	public class WorldService : PushReceiverService
	{
		#region 依赖

		[Inject(false)]
		private Assets.Src.SG.System.ItemService mItemService;

		[Inject(false)]
		private Assets.Src.SG.System.GameDTOHolder gameDTOHolder;

		[Inject(false)]
		private Assets.Src.SG.Server.Service.WorldRemoteService mWorldRS;

		[Inject(false)]
		private WorldEventGroup mWEG;

		[Inject(false)]
		private Assets.Src.SG.M.MPlayer.PlayerService mPlayerService;

		[Inject(false)]
		private Assets.Src.SG.System.TimeTriggerService mTimeTriggerService;

		[Inject(false)]
		private Assets.Src.SG.M.MForm.FormService mFormService;

		[Inject(false)]
		private Assets.Src.SG.M.MMail.MailService mMailService;

		[Inject(false)]
		private Assets.Src.SG.M.MRank.RankService mRankService;

		[Inject(false)]
		private Assets.Src.SG.M.MGain.GainService mGainService;

		#endregion

		/// <summary>
		/// The whole overseas area, parsed from local config in DoStart; GetPlacesAsync drops any
		/// requested position outside it.
		/// </summary>
		private Area mPlaceArea;
		/// <summary>
		/// Positions inside this area are fetched from the server by chunk; positions in mPlaceArea
		/// but outside it only ever get an ornamental filler.
		/// </summary>
		private Area mValidPlaceArea;
		/// <summary>
		/// Splits mValidPlaceArea into chunks, maps a position to its chunk position and supplies
		/// the chunk width and height sent with each place request.
		/// </summary>
		private Layer mDataLayer;

		/// <summary>
		/// Set from the game DTO location and then only by the relocate push.
		/// </summary>
		private Pos mMyPosition;

		/// <summary>
		/// Changed through ChangeaWorldState, or reset directly by DoStop.
		/// </summary>
		private WorldState mState;

		/// <summary>
		/// Chunk positions whose places were loaded successfully; cleared together with mPlaceDic
		/// so that a later visit fetches the chunks again.
		/// </summary>
		private IDictionary<Pos, bool> mDataChunkMarkDic;
		/// <summary>
		/// Cached places by position, including ornamental fillers created for positions the server
		/// returned nothing for.
		/// </summary>
		private IDictionary<Pos, Place> mPlaceDic;
		/// <summary>
		/// Quest tasks keyed by (player id, quest id), as RemoveQuest builds the key; holds the
		/// player's own tasks and other players' tasks, and drops a task once an update marks it
		/// finished.
		/// </summary>
		private IDictionary<UnionKey<long, long>, QuestTask> mQTDic;
		private IList<Homeland> mHomelands;

		/// <summary>
		/// Set while a DoGetPlacesAsync body runs, so a second call waits instead of issuing
		/// overlapping requests.
		/// </summary>
		private bool mGetPlacesAsyncLocker;
		private bool mAdjust;
		/// <summary>
		/// Keys of the most recent quest list flagged as capital; the whole list is replaced each
		/// time, and it stays null until such a list arrives.
		/// </summary>
		private IList<UnionKey<long, long>> mCSKeyList;

		/// <summary>
		/// Item ids of raided capitals: starts as the game DTO list and is then changed by
		/// OnPushBeRaidCapitalDTO; may be null.
		/// </summary>
		private IList<int> mBeRaidCapitalList;

		/// <summary>
		/// One entry per capital model, keyed by its Mark and built in DoStart;
		/// RequestCapitalsOccupyInfo updates the entries in place and never adds new ones.
		/// </summary>
		private IDictionary<Assets.Src.SG.Server.Enum.CapitalMark, CapitalOccupyInfo> capitalOccupyInfoMap;

		public bool CanAdject()
		{
			return this.mAdjust;
		}

		public WorldState State {
			get {
				return mState;
			}
		}

		public Area GlobalPlaceArea {
			get {
				return mPlaceArea;
			}
		}

		public Area ValidPlaceArea {
			get {
				return mValidPlaceArea;
			}
		}
		
		public Pos MyPosition {
			get {
				return mMyPosition;
			}
		}

		/// <summary>
		/// Null when the player's own position is not cached, for example after entering MAIN_CITY
		/// has cleared the cache.
		/// </summary>
		public CityPlace MyPlace {
			get {
				return this.GetPlace<CityPlace>(mMyPosition);
			}
		}

		public bool IsProtectingByMyPlace {
			get { return this.mGainService.IsGaining(Assets.Src.SG.Server.Enum.GainType.CITY_PROTECTED); }
		}

		public Stream<Homeland> GetHomelands()
		{
			return this.mHomelands.Stream();
		}

		/// <summary>
		/// Every homeland whose area contains pos; more than one can match.
		/// </summary>
		public Stream<Homeland> GetHomelands(Pos pos)
		{
			return this.GetHomelands().Filter(i=>i.Area.Contains(pos));
		}

		/// <summary>
		/// Empty Optional when no homeland has that nation.
		/// </summary>
		public Optional<Homeland> GetHomeland(Assets.Src.SG.Server.Enum.Nation nation)
		{
			return this.GetHomelands().Filter(i=>i.Nation == nation).GetFirst();
		}

		/// <summary>
		/// Returns true only when the state actually changes. The event fires before the cache is
		/// cleared, so listeners still see the old places. Entering MAIN_CITY drops all places and
		/// chunk marks, which forces the next overseas view to refetch.
		/// </summary>
		public bool ChangeaWorldState(WorldState newState)
		{
			if(this.mState != newState)
			{
				this.mState = newState;
				this.mWEG.onWorldStateChanged.Trigger(this, this.mState);

				if(this.mState == WorldState.MAIN_CITY)
				{
					this.ClearPlaceData();
				}
				else
				{
					this.Debug("我的世界坐标 -> {0}", this.MyPosition);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only raises the focus event with the current state; any camera movement is up to
		/// listeners.
		/// </summary>
		public void Focus(Pos pos, bool showFocusEff = false)
		{
			this.mWEG.onFocus.Trigger(this, mState, pos, showFocusEff);
		}

		public void FocusAbsolutePos(Pos pos)
		{
			this.mWEG.onAbsoluteFocus.Trigger(this, mState, pos);
		}

		/// <summary>
		/// Returns null when pos is not cached; the cast to T throws InvalidCastException if the
		/// cached place is a different subtype.
		/// </summary>
		public T GetPlace<T>(Pos pos) where T : Place
		{
			Place place;
			if(this.mPlaceDic.TryGetValue(pos, out place))
			{
				return (T)place;
			}
			return null;
		}

		public Stream<Homeland> GetLegionHomelands(long legionID)
		{
			return this.mHomelands.Stream().Filter(i=>i.LegionID == legionID);
		}

		/// <summary>
		/// Runs as a job; the places are appended to the caller's list, not replacing its contents,
		/// and the list is complete only once the job finishes.
		/// </summary>
		public Yieldable GetPlacesAsync(Stream<Pos> posStream, IList<Place> result)
		{
			return this.DoGetPlacesAsync(posStream, result).RunAsJob();
		}

		private IEnumerator<Yieldable> DoGetPlacesAsync(Stream<Pos> posStream, IList<Place> result)
		{
			// If another call holds the flag, wait until it clears, then take it.
			if(this.mGetPlacesAsyncLocker) { yield return Jobs.Wait(()=>!mGetPlacesAsyncLocker); }

			this.mGetPlacesAsyncLocker = true;

			// The lookups and requests between this Transfer and TransferEnd run in the job
			// context the transfer names, and the flag is released only after TransferEnd.
			yield return Jobs.Transfer("ASSISTANT");

			var poses = new List<Pos>();
			var chunkPosDTOList = new List<PositionDTO>();
			// Every position in mPlaceArea is kept for the result, but only valid positions turn
			// into chunk requests. Each chunk is requested once: two positions in the same
			// unmarked chunk give a single PositionDTO, and a chunk that is already marked gives
			// none.
			posStream
				.Filter(i=>this.mPlaceArea.Contains(i))//只取本地区域中的坐标
				.Peek(i=>poses.Add(i))//将所有取到的坐标压入缓存
				.Filter(i=>this.mValidPlaceArea.Contains(i))//只取真实地区的地块
				.Map(i=>this.mDataLayer.GetChunkPos(i).Value)//转换为chunk坐标
				.Distinct()
				.Filter(i=>!this.CheckDataChunk(i))//未检查过的chunk
				.Map(i => 
				{
					var p = new PositionDTO();
					p.col = i.Col;
					p.row = i.Row;
					return p;
				})
				.ForEach(i=>chunkPosDTOList.Add(i));
			// The server is contacted only when at least one chunk is still unloaded.
			if(chunkPosDTOList.IsNotBlank())
			{
				var posListDTO = new PositionListDTO();
				posListDTO.values = chunkPosDTOList;
				var result00 = this.mWorldRS.GetPlaces(this.mDataLayer.ChunkWidth, this.mDataLayer.ChunkHeight, posListDTO);
				yield return result00;

				if(result00.Succeed)
				{
					var placeListDTO = result00.Response.GetBody<PlaceListDTO>();
					// CreatePlace returns null for wasteland, so wasteland positions stay missing
					// and get a filler in the pass below; entries are stored by assignment, which
					// lets fresh data overwrite fillers left by an earlier failed request.
					placeListDTO.places.Stream().Map(i=>this.CreatePlace(i))
						.Filter(FFExtensions.IsNotNull)
						.ForEach(i => 
						{
							this.mPlaceDic[i.Position] = i;
						});
					// Chunks are marked only on success, so chunks from a failed request are asked
					// for again on the next call.
					chunkPosDTOList.Stream().ForEach(i=>this.MarkDataChunk(i.ToPos()));
				}

				yield return null;
			}

			// Results follow the order of the input positions. Cached places are added directly; a
			// missing position gets an ornamental place that is also cached, so later calls find
			// it without building a new one.
			poses.Stream().ForEach(i=>
			{
				this.AccessPlace(i, p=>
				{
					result.Add(p);
				},dic=>
				{
					Place place;
					if(this.mValidPlaceArea.Contains(i))
					{
						// Positions inside the valid area and outside it use different
						// OrnamentalPlace.Create overloads.
						place = OrnamentalPlace.Create(i, 0, 6);
					}
					else 
					{
						place = OrnamentalPlace.Create(i, 6);
					}
					dic.Add(i, place);
					result.Add(place);
				});
			});

			yield return Jobs.TransferEnd();

			this.mGetPlacesAsyncLocker = false;
		}

		/// <summary>
		/// findFunc receives the cached place; otherwise notFindFunc receives the dictionary itself
		/// so it can insert an entry. When notFindFunc is omitted, missing positions are silently
		/// skipped.
		/// </summary>
		private void AccessPlace(Pos pos, global::System.Action<Place> findFunc, global::System.Action<IDictionary<Pos, Place>> notFindFunc = null)
		{
			Place place;
			if(mPlaceDic.TryGetValue(pos, out place))
			{
				findFunc(place);
			}
			else if(notFindFunc.IsNotNull())
			{
				notFindFunc(mPlaceDic);
			}
		}

		/// <summary>
		/// True once MarkDataChunk has recorded the chunk.
		/// </summary>
		private bool CheckDataChunk(Pos pos)
		{
			return this.mDataChunkMarkDic.Get(pos);
		}

		private void MarkDataChunk(Pos pos)
		{
			this.mDataChunkMarkDic[pos] = true;
		}

		private void ClearPlaceData()
		{
			this.mPlaceDic.Clear();
			this.mDataChunkMarkDic.Clear();
		}

		/// <summary>
		/// Turns a place DTO into a domain place according to its placeType; wasteland yields null.
		/// A mine is Collecting when any cached quest task at its position, from any player, is in
		/// EXECUTE.
		/// </summary>
		private Place CreatePlace(PlaceDTO dto)
		{
			var placeType = (Assets.Src.SG.M.MWorld.Domain.PlaceType)dto.placeType;
			Place place = null;
			switch(placeType)
			{
				case Assets.Src.SG.M.MWorld.Domain.PlaceType.WASTELAND:break;
				case Assets.Src.SG.M.MWorld.Domain.PlaceType.MINE:
					var mineModel = this.mItemService.GetItemModel<MineModel>(dto.itemID);
					// Passes every homeland whose area contains the mine's position.
					var mine = MinePlace.ForDTO(dto, mineModel, this.GetHomelands(dto.GetPos()));
					if(this.mQTDic.Values.Stream().Filter(i=>i.Place.Position == mine.Position).MatchAny(i=>i.TaskState == Assets.Src.SG.Server.Enum.QuestState.EXECUTE))
					{
						mine.Collecting = true;
					}
					else
					{
						mine.Collecting = false;
					}
	
					place = mine;
					break;
				case Assets.Src.SG.M.MWorld.Domain.PlaceType.CITY:
					var cityModel = this.mItemService.GetItemModel<CityModel>(dto.itemID);
					var cityPlace = CityPlace.ForDTO(dto, cityModel, this.mPlayerService.Player.PlayerID);
					place = cityPlace;
					break;
				case Assets.Src.SG.M.MWorld.Domain.PlaceType.CAPITAL:
					var capitalModel = this.mItemService.GetItemModel<CapitalModel>(dto.itemID);
					// Finds the capital's homeland through the nation of its model.
					var homeland = this.GetHomeland(capitalModel.Nation);
					place = CapitalPlace.ForDTO(dto, capitalModel, homeland.Value);
					break;
			}
			// Going is taken from the quest tasks at creation time, so a freshly loaded place
			// already shows marches in GO_TO toward it.
			if(placeType != PlaceType.WASTELAND)
			{
				if(this.mQTDic.Values.Stream().Filter(i=>i.Place.Position == place.Position).MatchAny(i=>i.TaskState == Assets.Src.SG.Server.Enum.QuestState.GO_TO))
				{
					place.Going = true;
				}
				else
				{
					place.Going = false;
				}
			}
			return place;
		}

		/// <summary>
		/// Applies each quest, then copies the adjust flag. For a capital list, mCSKeyList is
		/// rebuilt from this list's keys, and it is left empty when quests is null.
		/// </summary>
		private void UpdateQuestList(QuestListDTO dto)
		{
			dto.quests.Stream().ForEach(i=>this.UpdateQuest(i));
			this.mAdjust = dto.adjust;
			if(dto.capital)
			{
				mCSKeyList = new List<UnionKey<long, long>>();
				if(dto.quests != null)
				{
					mCSKeyList = dto.quests.Stream().Map(i=>UnionKey<long, long>.Create(i.playerID, i.id)).ToList();
				}
			}
		}

		private void UpdateQuest(QuestDTO dto)
		{
			// CreateQuestTask registers a new time trigger when the DTO carries one; the Check
			// methods remove the trigger of the entry being replaced.
			var qt = this.CreateQuestTask(dto);
			// Only the player's own tasks raise quest events and refresh place flags; other
			// players' tasks are updated silently.
			if(this.mPlayerService.IsMyself(qt.PlayerID))
			{
				this.CheckInitiativeQT(qt);
			}
			else
			{
				this.CheckPassiveQT(qt);
			}
		}

		/// <summary>
		/// For a known key, the old timer is removed and a state change is reported while the old
		/// entry is still stored. The task is then replaced, or removed when finished. Removal
		/// happens before OnQTRemoved, so UpdateGotoPlace no longer finds the key and clears Going.
		/// An unknown key is added and reported as added.
		/// </summary>
		private void CheckInitiativeQT(QuestTask questTask)
		{
			if(this.mQTDic.ContainsKey(questTask.Key))
			{
				var temp = this.mQTDic.Get(questTask.Key);
				this.mTimeTriggerService.RemoveTimeTrigger(temp.TimerTrigerID);
				if(temp.TaskState != questTask.TaskState)
				{
					this.OnQTStateChanged(questTask);
				}
				if(!questTask.IsFinish)
				{
					mQTDic[questTask.Key] = questTask;
				}
				else
				{
					this.mQTDic.Remove(questTask.Key);
					this.OnQTRemoved(questTask);
				}
			}
			else
			{ 
				mQTDic.Add(questTask.Key, questTask);
				this.OnQTAdded(questTask);
			}
		}

		private void OnQTAdded(QuestTask qt)
		{
			this.mWEG.onQTAdded.Trigger(this, qt);
			this.UpdateGotoPlace(qt);
		}

		private void OnQTRemoved(QuestTask qt)
		{
			this.mWEG.onQTRemoved.Trigger(this, qt);
			this.UpdateGotoPlace(qt);
		}

		/// <summary>
		/// Only mine tasks sync the Collecting flag, and onPlaceChanged fires only when that flag
		/// really flips; onQTStateChanged always fires.
		/// </summary>
		private void OnQTStateChanged(QuestTask qt)
		{
			if(qt.TaskType == Assets.Src.SG.Server.Enum.QuestType.MINE)
			{
				var place = this.GetPlace<MinePlace>(qt.Place.Position);
				if(place.IsNotNull())
				{
					var lastState = place.Collecting;
					var state = qt.TaskState == Assets.Src.SG.Server.Enum.QuestState.EXECUTE;
					if(lastState != state)
					{
						place.Collecting = state;
						this.mWEG.onPlaceChanged.Trigger(place);
					}
				}
				
			}
			this.mWEG.onQTStateChanged.Trigger(this, qt);
		}

		/// <summary>
		/// Going is true only while the task is still in mQTDic and in GO_TO. For example, after a
		/// finished GO_TO task is removed, Going becomes false and onPlaceChanged fires if it was
		/// true.
		/// </summary>
		private void UpdateGotoPlace(QuestTask qt)
		{
			var place = this.GetPlace<Place>(qt.Place.Position);
			if(place.IsNotNull())
			{
				var lastState = place.Going;
				var state = this.mQTDic.ContainsKey(qt.Key) && qt.TaskState == Assets.Src.SG.Server.Enum.QuestState.GO_TO;
				if(lastState != state)
				{
					place.Going = state;
					this.mWEG.onPlaceChanged.Trigger(place);
				}
				
			}
		}

		/// <summary>
		/// The same timer and dictionary bookkeeping as CheckInitiativeQT, without events or place
		/// flag updates.
		/// </summary>
		private void CheckPassiveQT(QuestTask questTask)
		{
			if(this.mQTDic.ContainsKey(questTask.Key))
			{
				var temp = this.mQTDic.Get(questTask.Key);
				this.mTimeTriggerService.RemoveTimeTrigger(temp.TimerTrigerID);
				if(!questTask.IsFinish)
				{
					mQTDic[questTask.Key] = questTask;
				}
				else
				{
					this.mQTDic.Remove(questTask.Key);
				}
			}
			else
			{ 
				mQTDic.Add(questTask.Key, questTask);
			}
		}

		/// <summary>
		/// An unknown key is ignored. A known task is removed, its timer dropped and the removed
		/// event raised, whoever owns it.
		/// </summary>
		private void RemoveQuest(RemoveQuestDTO dto)
		{
			var target = UnionKey<long, long>.Create(dto.playerID, dto.id);
			QuestTask qt;
			if(this.mQTDic.TryGetValue(target, out qt))
			{
				this.mQTDic.Remove(target);
				this.mTimeTriggerService.RemoveTimeTrigger(qt.TimerTrigerID);
				this.OnQTRemoved(qt);
			}
		}

		/// <summary>
		/// Without a DTO trigger, the task keeps an empty WORLD_QUEST_TASK_CD trigger and timer id
		/// 0. The target place may be null for a wasteland target, and the quest model is looked up
		/// by the quest id cast to int.
		/// </summary>
		private QuestTask CreateQuestTask(QuestDTO dto)
		{
			var timeTrigger = Assets.Src.SG.System.Domain.TimeTrigger.ForEmpty(Assets.Src.SG.System.Domain.TimeTriggerType.WORLD_QUEST_TASK_CD);
			var place = CreatePlace(dto.target);
			var troopThumb = new Assets.Src.SG.M.MForm.Domain.TroopThumb();
			troopThumb.Inner.Update(dto.troops);
			// Adds one form fighter per index in the troop formation.
			dto.troops.form.indexes.Stream().ForEach(i=>
			{
				troopThumb.Inner.AddFormFighter(this.mFormService.CreateFormFighter(i));
			});
			int timeTriggerID = 0;
			if(dto.trigger != null)
			{
				timeTrigger = Assets.Src.SG.System.Domain.TimeTrigger.ForTimeTriggerDTO(Assets.Src.SG.System.Domain.TimeTriggerType.WORLD_QUEST_TASK_CD, dto.trigger);
				timeTriggerID = this.mTimeTriggerService.AddTimeTrigger(timeTrigger);
			}
			var questModel = this.mItemService.GetItemModel<QuestModel>((int)dto.id);
			return QuestTask.ForDTO(dto, questModel, place, troopThumb, timeTrigger, timeTriggerID);
		}

		/// <summary>
		/// True when any other player's task is of type ROB; !MatchNone means "any matches".
		/// </summary>
		public bool HasBeRobbed()
		{
			return !this.mQTDic.Values.Stream().Filter(i=>!this.mPlayerService.IsMyself(i.PlayerID)).MatchNone(i=>i.TaskType == Assets.Src.SG.Server.Enum.QuestType.ROB);
		}

		/// <summary>
		/// Same test as HasBeRobbed, for CITY_STATION tasks.
		/// </summary>
		public bool HasBeStation()
		{
			return !this.mQTDic.Values.Stream().Filter(i=>!this.mPlayerService.IsMyself(i.PlayerID)).MatchNone(i=>i.TaskType == Assets.Src.SG.Server.Enum.QuestType.CITY_STATION);
		}

		public Stream<QuestTask> GetPassiveQTs(Assets.Src.SG.Server.Enum.QuestType type)
		{
			return this.mQTDic.Values.Stream().Filter(i=>!this.mPlayerService.IsMyself(i.PlayerID) && i.TaskType == type);
		}

		/// <summary>
		/// The player's own tasks that are not finished.
		/// </summary>
		public Stream<QuestTask> GetInitiativeQTs()
		{
			return this.mQTDic.Values.Stream().Filter(i=>this.mPlayerService.IsMyself(i.PlayerID) && !i.IsFinish);
		}

		/// <summary>
		/// True when the general with this item id belongs to any unfinished own task.
		/// </summary>
		public bool GeneralIsInQuestTask(int itemID)
		{
			return !this.GetInitiativeQTs().MatchNone(i=>i.GeneralIs(itemID));
		}

		/// <summary>
		/// The comparator ranks a higher numeric TaskState first, then less remaining time within
		/// the same state. With states 1 and 2 it returns 2-1=1 for (1,2), so the task in state 2
		/// is the minimum. With remaining times 30 and 10 in the same state it returns 20, so the
		/// task with 10 wins.
		/// </summary>
		public QuestTask GetCurrQuestTask()
		{
			var t = this.GetInitiativeQTs().Min((a,b)=>
			{
				return a.TaskState == b.TaskState ? (int)(a.TimeTrigger.CurrRemain - b.TimeTrigger.CurrRemain) : (int)b.TaskState - (int)a.TaskState;
			});
			return t.Value;
		}

		/// <summary>
		/// Keys from the last capital list whose task still exists and is in GO_TO or EXECUTE,
		/// mapped to those tasks in key-list order.
		/// </summary>
		public Stream<QuestTask> GetCapitalStationQTs()
		{
			return this.mCSKeyList.Stream().Filter(i=>this.mQTDic.ContainsKey(i) && this.mQTDic[i].TaskState.IsIn(Assets.Src.SG.Server.Enum.QuestState.GO_TO, Assets.Src.SG.Server.Enum.QuestState.EXECUTE)).Map(i=>this.mQTDic[i]);
		}

		/// <summary>
		/// False when the list is null or empty.
		/// </summary>
		public bool CapitalBeRaid()
		{
			return this.mBeRaidCapitalList.IsNotNull() && this.mBeRaidCapitalList.Count > 0;
		}

		/// <summary>
		/// Returns 0 when no capital is raided, otherwise the earliest-added id still in the list.
		/// </summary>
		public int GetFirstBeRaidCapitalID()
		{
			if(this.CapitalBeRaid())
			{
				return this.mBeRaidCapitalList[0];
			}
			return 0;
		}

		/// <summary>
		/// Converts the formation to a DTO and returns the request job; no local state changes
		/// here, so the cache changes only through push handlers.
		/// </summary>
		public Yieldable Mine(PositionDTO location, Assets.Src.SG.M.MForm.Domain.FormInfo formInfo)
		{
			return this.DoMine(location, Assets.Src.SG.M.MForm.FormUtils.FormInfoToDTO(formInfo)).RunAsJob();
		}

		private IEnumerator<Yieldable> DoMine(PositionDTO location, EmbattledDTO embattled)
		{
			var result = this.mWorldRS.Mine(location, embattled);
			yield return result;
		}

		public Yieldable Rob(long cityID, PositionDTO location, Assets.Src.SG.M.MForm.Domain.FormInfo formInfo)
		{
			return this.DoRob(cityID, location, Assets.Src.SG.M.MForm.FormUtils.FormInfoToDTO(formInfo)).RunAsJob();
		}

		private IEnumerator<Yieldable> DoRob(long cityID, PositionDTO location, EmbattledDTO embattled)
		{
			var result = this.mWorldRS.RobCity(cityID, location, embattled);
			yield return result;
		}

		/// <summary>
		/// Fire-and-forget: the job is started but not returned, so callers cannot wait for the
		/// server.
		/// </summary>
		public void ComeBack(long questID)
		{
			this.DoComeBack(questID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoComeBack(long questID)
		{
			var result = this.mWorldRS.ComeBack(questID);
			yield return result;
		}

		public void MarchSpeedUp(long questID)
		{
			this.DoMarchSpeedUp(questID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoMarchSpeedUp(long questID)
		{
			var result = this.mWorldRS.MarchSpeedUp(questID);
			yield return result;
		}

		public void Relocate(PositionDTO location, int relocateTypeID)
		{
			this.DoRelocate(location, relocateTypeID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoRelocate(PositionDTO location, int relocateTypeID)
		{
			var result = this.mWorldRS.Relocate(location, relocateTypeID);
			yield return result;
		}

		/// <summary>
		/// In OVERSEAS, the old city entry is removed and a place built from the DTO is stored at
		/// its position. In other states only the position changes and the place cache is left
		/// alone. Listeners get both the old and the new position.
		/// </summary>
		private void OnPushRelocateDTO(RelocateDTO dto)
		{
			var newMyPos = Pos.Create(dto.relocatePlace.col, dto.relocatePlace.row);
			var oldMyPos = Pos.Create(dto.oldCol, dto.oldRow);
			if(this.mState == WorldState.OVERSEAS)
			{
				var place = this.CreatePlace(dto.relocatePlace);
				this.mPlaceDic.Remove(oldMyPos);
				this.mPlaceDic[place.Position] = place;
			}
			mMyPosition = newMyPos;
			this.mWEG.onRelocateSucc.Trigger(this, oldMyPos, newMyPos);
		}

		private void OnPushQuestDTO(QuestDTO dto)
		{
			UpdateQuest(dto);
		}

		private void OnPushQuestListDTO(QuestListDTO dto)
		{
			UpdateQuestList(dto);
		}

		private void OnPushRemoveQuestDTO(RemoveQuestDTO dto)
		{
			RemoveQuest(dto);
		}

		public void ReconnoitrePlayer(long targetID)
		{
			this.DoReconnoitrePlayer(targetID).RunAsJob();
		}

		/// <summary>
		/// On success the server returns a mail body, which is opened through the mail service.
		/// </summary>
		private IEnumerator<Yieldable> DoReconnoitrePlayer(long targetID)
		{
			var result = this.mWorldRS.ReconnoitreCity(targetID);
			yield return result;
			if(result.Succeed)
			{
				this.mMailService.OpenMail(result.Response.GetBody<MailDTO>());
			}
		}

		public void ReconnoitreMine(long mineID)
		{
			this.DoReconnoitreMine(mineID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoReconnoitreMine(long mineID)
		{
			var result = this.mWorldRS.ReconnoitreMine(mineID);
			yield return result;
			if(result.Succeed)
			{
				this.mMailService.OpenMail(result.Response.GetBody<MailDTO>());
			}
		}

		public Yieldable CityStation(long cityID, PositionDTO location, Assets.Src.SG.M.MForm.Domain.FormInfo formInfo)
		{
			return this.DoCityStation(cityID, location, Assets.Src.SG.M.MForm.FormUtils.FormInfoToDTO(formInfo)).RunAsJob();
		}

		private IEnumerator<Yieldable> DoCityStation(long cityID, PositionDTO location, EmbattledDTO embattled)
		{
			var result = this.mWorldRS.CityStation(cityID, location, embattled);
			yield return result;
		}

		public void RejectCityStation(long targetPlayerID, long stationID)
		{
			this.DoRejectCityStation(targetPlayerID, stationID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoRejectCityStation(long targetPlayerID, long stationID)
		{
			var result = this.mWorldRS.RejectCityStation(targetPlayerID, stationID);
			yield return result;
		}

		public void UpdateCityStation(long targetPlayerID, long stationID, bool station)
		{
			this.DoUpdateCityStation(targetPlayerID, stationID, station).RunAsJob();
		}

		private IEnumerator<Yieldable> DoUpdateCityStation(long targetPlayerID, long stationID, bool station)
		{
			var result = this.mWorldRS.UpdateCityStation(targetPlayerID, stationID, station);
			yield return result;
		}

		public void OrderCityStation()
		{

		}

		public void GetCapital(int capitalID)
		{
			this.DoGetCapital(capitalID).RunAsJob();
		}

		/// <summary>
		/// The rank of the capital's rank type is cleared and refilled from the DTO, then the
		/// capital is built with that rank. Guards get rank indexes 0, 1, 2 in DTO order.
		/// </summary>
		private IEnumerator<Yieldable> DoGetCapital(int capitalID)
		{
			var result = this.mWorldRS.GetCapital(capitalID);
			yield return result;
			if(result.Succeed)
			{
				var capitalDTO = result.Response.GetBody<CapitalDTO>();
				var rankType = (Assets.Src.SG.Server.Enum.SGRankType)capitalDTO.rank.rankType;
				var rank = this.mRankService.GetRank(rankType);
				rank.Clear();
				rank.Update(capitalDTO.rank);

				var capitalModel = this.mItemService.GetItemModel<CapitalModel>(capitalDTO.itemID);
				var capital = new Capital(capitalModel);
				capital.Inner.Update(capitalDTO, rank);
				// Counter captured by the ForEach closure, so each guard gets the next index.
				var rankIndex = 0;
				IList<CapitalGuard> mGuardList = new List<CapitalGuard>();
				if(capitalDTO.guards.IsNotNull())
				{
					capitalDTO.guards.Stream()
						.Map(i=>
						{
							var capitalGuardModel = this.mItemService.GetItemModel<CapitalGuardModel>(i.itemID);
							var capitalGuard = new CapitalGuard(capitalGuardModel);
							capitalGuard.Inner.UpdateGuard(i, capitalDTO.lord.IsNull());
							return capitalGuard;
						})
						.ForEach(i=>
						{
							i.Inner.UpdateRank(rankIndex);
							mGuardList.Add(i);
							rankIndex++;
						});	
				}
				if(capitalDTO.lord.IsNull())
				{
					// Without a lord, guards are re-sorted by Shares in descending order after the
					// indexes are set. For shares 5 and 9 (indexes 0 and 1), the final list is 9
					// with index 1, then 5 with index 0.
					mGuardList = mGuardList.Stream().Sort((a,b)=>b.Shares-a.Shares).ToList();
				}
				
				capital.Inner.UpdateGuardList(mGuardList);
				this.mWEG.onGetCapitalSucc.Trigger(this, capital);
			}
		}

		public void ReconnoitreCapital(int capitalID, long legionID, int guardID)
		{
			this.DoReconnoitreCapital(capitalID, legionID, guardID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoReconnoitreCapital(int capitalID, long legionID, int guardID)
		{
			var result = this.mWorldRS.ReconnoitreCapital(capitalID, legionID, guardID);
			yield return result;
			if(result.Succeed)
			{
				this.mMailService.OpenMail(result.Response.GetBody<MailDTO>());
			}
		}

		public Yieldable RaidCapital(int capitalID, long legionID, int guardID, Assets.Src.SG.M.MForm.Domain.FormInfo formInfo)
		{
			return this.DoRaidCapital(capitalID, legionID, guardID, Assets.Src.SG.M.MForm.FormUtils.FormInfoToDTO(formInfo)).RunAsJob();
		}

		private IEnumerator<Yieldable> DoRaidCapital(int capitalID, long legionID, int guardID, EmbattledDTO embattled)
		{
			var result = this.mWorldRS.RaidCapital(capitalID, legionID, guardID, embattled);
			yield return result;
		}

		public void GetCapitalStation(int capitalID)
		{
			this.DoGetCapitalStation(capitalID).RunAsJob();
		}

		/// <summary>
		/// Goes through UpdateQuestList, so a capital-flagged list refreshes mCSKeyList before the
		/// event fires.
		/// </summary>
		private IEnumerator<Yieldable> DoGetCapitalStation(int capitalID)
		{
			var result = this.mWorldRS.GetCapitalStation(capitalID);
			yield return result;
			if(result.Succeed)
			{
				var dto = result.Response.GetBody<QuestListDTO>();
				this.UpdateQuestList(dto);
				this.mWEG.onGetCSListSucc.Trigger(this);
			}
		}


		public void GetCapitalRaided(int capitalID, int page, int size)
		{
			this.DoGetCapitalRaided(capitalID, page, size).RunAsJob();
		}

		/// <summary>
		/// Only capitalID and page are sent with the request.
		/// </summary>
		private IEnumerator<Yieldable> DoGetCapitalRaided(int capitalID, int page, int size)
		{
			var result = this.mWorldRS.GetCapitalRaided(capitalID, page);
			yield return result;
			if(result.Succeed)
			{
				var dto = result.Response.GetBody<QuestListDTO>();
				this.UpdateQuestList(dto);
				this.mWEG.onGetCAttackedListSucc.Trigger(this);
			}
		}

		public void UpdateCapitalStation(int capitalID, long targetPlayerID, long stationID, bool station)
		{
			this.DoUpdateCapitalStation(capitalID, targetPlayerID, stationID, station).RunAsJob();
		}

		private IEnumerator<Yieldable> DoUpdateCapitalStation(int capitalID, long targetPlayerID, long stationID, bool station)
		{
			var result = this.mWorldRS.UpdateCapitalStation(capitalID, targetPlayerID, stationID, station);
			yield return result;
		}

		public void RejectCapitalStation(int capitalID, long targetPlayerID, long stationID)
		{
			this.DoRejectCapitalStation(capitalID, targetPlayerID, stationID).RunAsJob();
		}

		private IEnumerator<Yieldable> DoRejectCapitalStation(int capitalID, long targetPlayerID, long stationID)
		{
			var result = this.mWorldRS.RejectCapitalStation(capitalID, targetPlayerID, stationID);
			yield return result;
		}

		public Yieldable CapitalStation(int capitalID, Assets.Src.SG.M.MForm.Domain.FormInfo formInfo)
		{
			return this.DoCapitalStation(capitalID, Assets.Src.SG.M.MForm.FormUtils.FormInfoToDTO(formInfo)).RunAsJob();
		}

		private IEnumerator<Yieldable> DoCapitalStation(int capitalID, EmbattledDTO embattled)
		{
			var result = this.mWorldRS.CapitalStation(capitalID, embattled);
			yield return result;
		}

		public void OrderCapitalStation(int capitalID, StationSettingListDTO settings)
		{
			this.DoOrderCapitalStation(capitalID, settings).RunAsJob();
		}

		private IEnumerator<Yieldable> DoOrderCapitalStation(int capitalID, StationSettingListDTO settings)
		{
			var result = this.mWorldRS.OrderCapitalStation(capitalID, settings);
			yield return result;
			if(result.Succeed)
			{
				this.mWEG.onOrderCapitalStationSucc.Trigger(this);
			}
		}

		/// <summary>
		/// Entries exist for every capital model mark created in DoStart.
		/// </summary>
		public CapitalOccupyInfo GetCapitalOccupyInfo(Assets.Src.SG.Server.Enum.CapitalMark mark)
		{
			return this.capitalOccupyInfoMap.Get(mark);
		}

		/// <summary>
		/// Uses a callback rather than a job. Each returned capital updates the existing entry
		/// found through its model's Mark, and the event fires once after all entries are updated.
		/// </summary>
		public void RequestCapitalsOccupyInfo()
		{
			this.mWorldRS.GetCapitalsOccupyInfo().SetCallback(result=>
			{
				if(result.Succeed)
				{
					result.Response.GetBody<CapitalOccupyInfoListDTO>().capitals.Stream().ForEach(i=>
					{
						var capitalModel = this.mItemService.GetItemModel<CapitalModel>(i.capitalID);
						this.GetCapitalOccupyInfo(capitalModel.Mark).Update(i);
					});
					this.mWEG.onGetCapitalOccupyInfoSucc.Trigger(this);
				}
			});
		}

		private void OnPushPlaceListDTO(PlaceListDTO placeListDTO)
		{
			foreach(PlaceDTO placeDTO in placeListDTO.places)
			{
				this.OnPushPlaceDTO(placeDTO);
			}
		}

		/// <summary>
		/// Only positions that are already cached are replaced and announced; a push for an
		/// uncached position is dropped, and that place loads when its chunk is fetched.
		/// </summary>
		private void OnPushPlaceDTO(PlaceDTO placeDTO)
		{
			var place = this.GetPlace<Place>(placeDTO.GetPos());
			if(place.IsNotNull())
			{
				Place newPlace = this.CreatePlace(placeDTO);
				this.mPlaceDic[newPlace.Position] = newPlace;
				this.mWEG.onPlaceChanged.Trigger(newPlace);
			}
		}

		/// <summary>
		/// Updates the legion info, then raises onPlaceChanged for every cached position in the
		/// homeland's area so those places redraw; uncached positions are skipped because no
		/// notFindFunc is passed.
		/// </summary>
		private void OnPushHomelandDTO(HomelandDTO dto)
		{
			var homeland = this.GetHomeland((Assets.Src.SG.Server.Enum.Nation)dto.nation).Value;
			homeland.UpdateLegionInfo(dto.legionInfo.id, dto.legionInfo.name);
			foreach(var pos in homeland.Area)
			{
				this.AccessPlace(pos, p=>
				{
					this.mWEG.onPlaceChanged.Trigger(p);
				});
			}
		}

		/// <summary>
		/// Creates the list on first use. A raid adds the id, even if it is already present, and an
		/// end of raid removes only the first matching id.
		/// </summary>
		private void OnPushBeRaidCapitalDTO(BeRaidCapitalDTO dto)
		{
			if(this.mBeRaidCapitalList.IsNull())
			{
				mBeRaidCapitalList = new List<int>();
			}
			if(dto.beRaid)
			{
				this.mBeRaidCapitalList.Add(dto.itemID);
			}
			else 
			{
				var index = mBeRaidCapitalList.SearchIndex(i=>i == dto.itemID);
				if(index >= 0)
				{
					mBeRaidCapitalList.RemoveAt(index);
				}
			}
		}

		/// <summary>
		/// mQTDic must exist before UpdateQuestList runs, because place creation queries it. Push
		/// handlers are registered last, after all state is built.
		/// </summary>
		protected override IEnumerator<Yieldable> DoStart()
		{
			{
				// Area definitions come as text from local config and are parsed with ToArea.
				string placeAreaText = (string)Local.Ins["OVERSEAS_PLACE_AREA"];
				this.mPlaceArea = placeAreaText.ToArea();
				string validPlaceAreaText = (string)Local.Ins["OVERSEAS_PLACE_VALID_AREA"];
				this.mValidPlaceArea = validPlaceAreaText.ToArea();
				this.mDataLayer = Layer.Create(mValidPlaceArea, Pos.P2);
				this.mDataChunkMarkDic = new Dictionary<Pos, bool>();
				this.mPlaceDic = new Dictionary<Pos, Place>();
				var gameDTO = this.gameDTOHolder.GameDTO;
				// Without a location, mMyPosition keeps its default value.
				if(gameDTO.location.IsNotNull())
				{
					this.mMyPosition = gameDTO.location.ToPos();
				}
				this.mQTDic = new Dictionary<UnionKey<long, long>, QuestTask>();
				if(gameDTO.questList.IsNotNull())
				{
					// The three lists are applied in this order, so the adjust flag, and
					// mCSKeyList if several lists are flagged capital, come from the last list
					// applied.
					this.UpdateQuestList(gameDTO.questList);
				}
				if(gameDTO.beRobbedList.IsNotNull())
				{
					this.UpdateQuestList(gameDTO.beRobbedList);
				}
				if(gameDTO.stationList.IsNotNull())
				{
					this.UpdateQuestList(gameDTO.stationList);
				}
				// Capital models keyed by nation; each homeland DTO is paired with the model of
				// its nation.
				var capitalModelDic = this.mItemService.GetItemModels<CapitalModel>(Assets.Src.SG.Server.Enum.SGItemType.CAPITAL)
					.Stream().ToDic(i=>i.Nation);
				this.mHomelands = new List<Homeland>();
				gameDTO.homelands.Stream()
					.Map(i=>Homeland.ForDTO(i, capitalModelDic[(Assets.Src.SG.Server.Enum.Nation)i.nation]))
					.ForEach(i=>this.mHomelands.Add(i));
				this.capitalOccupyInfoMap = new Dictionary<Assets.Src.SG.Server.Enum.CapitalMark, CapitalOccupyInfo>();
				capitalModelDic.Stream().ForEach(i=>
				{
					this.capitalOccupyInfoMap.Add(i.Value.Mark, new CapitalOccupyInfo(i.Value));
				});
				// Stores the game DTO's list reference, so OnPushBeRaidCapitalDTO edits that same
				// list object.
				this.mBeRaidCapitalList = gameDTO.beRaidCapitals;

				this.AddOnPush<QuestDTO>(this.OnPushQuestDTO);
				this.AddOnPush<QuestListDTO>(this.OnPushQuestListDTO);
				this.AddOnPush<RelocateDTO>(this.OnPushRelocateDTO);
				this.AddOnPush<RemoveQuestDTO>(this.OnPushRemoveQuestDTO);
				this.AddOnPush<HomelandDTO>(this.OnPushHomelandDTO);
				this.AddOnPush<BeRaidCapitalDTO>(this.OnPushBeRaidCapitalDTO);
				this.AddOnPush<PlaceListDTO>(this.OnPushPlaceListDTO);
				this.AddOnPush<PlaceDTO>(this.OnPushPlaceDTO);
			}
			yield break;
		}

		/// <summary>
		/// Sets MAIN_CITY directly, so onWorldStateChanged is not raised and the place cache is not
		/// cleared; homelands are dropped until DoStart runs again.
		/// </summary>
		protected override void DoStop()
		{
			this.mState = WorldState.MAIN_CITY;
			this.mHomelands.Clear();
			this.mHomelands = null;
		}
	}
}
