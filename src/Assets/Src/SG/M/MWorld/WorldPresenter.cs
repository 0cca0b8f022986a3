/*
 * Fills the world view data from the services and keeps it in step with them. The view data covers
 * overseas places, homelands, travel routes, main-city buildings, imperial awards and soldier
 * counts. OnViewLoad copies the current state and registers every event handler, and OnViewUnload
 * removes them. OnProducerNumberChanged is the exception: it is attached only between
 * OnViewActivated and OnViewDeactivate. A job running UpdatePlacesLoop loads map places whenever
 * the shared CurrAreaDirty flag is set, and handlers such as OnWorldStateChanged and
 * OnRelocateSucc set that flag. Building status bubbles are StatusType strings written by the
 * time-trigger and producer handlers and read back by FreeClearCD to choose what a tap does.
 */
using System;
using System.Collections.Generic;
using FF.Event;
using UnityEngine;
using FF.IOC.Injection;
using FF.Worker;
using FF.Event.Observable;
using FF.Common;
using FF.Common.Stream;
using Assets.Src.SG.Server.DTO;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MVip;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.M.MImperialAward;
using Assets.Src.SG.M.MImperialAward.Domain;
using Assets.Src.SG.M.MGain;

namespace Assets.Src.SG.M.MWorld
{
	class WorldPresenter: Presenter
	{
//Data Attributes=========

		[Inject(false)]
		private WorldViewData mViewData;
		[Inject(false)]
		private BuildingService mBuildingService;
		[Inject(false)]
		private WorldService mWorldService;
		[Inject(false)]
		private PlayerService mPlayerService;
		[Inject(false)]
		private ItemService mItemService;
		[Inject(false)]
		private BarracksService mBarracksService;
		[Inject(false)]
		private TimeTriggerService mTimeTriggerService;
		[Inject(false)]
		private VipService mVipService;
		[Inject(false)]
		private ProductionService mProductionService;
		[Inject(false)]
		private ImperialAwardService mIAS;


		[Inject(false)]
		private WorldEventGroup mWEG;
		[Inject(false)]
		private BuildingEventGroup mBEG;
		[Inject(false)]
		private TimeTriggerEventGroup mTTEG;
		[Inject(false)]
		private BarracksEventGroup mBaEG;
		[Inject(false)]
		private ProductionEventGroup mPEG;
		[Inject(false)]
		private ImperialAwardEventGroup mIAEG;
		[Inject(false)]
		private GainEventGroup mGEG;
		[Inject(false)]
		private PlayerEventGroup mPlayerEG;

		/// <summary>
		/// Handle of the UpdatePlacesLoop job; it is started at the end of OnViewLoad and cancelled
		/// and nulled in OnViewUnload.
		/// </summary>
		private Job mUpdateSpacesJob;
		/// <summary>
		/// Positions that the previous area showed but the current one does not; the loop removes
		/// them from the view before it next yields.
		/// </summary>
		private Queue<Pos> mPosToRemove = new Queue<Pos>();
		/// <summary>
		/// Reused list that GetPlacesAsync fills; it is cleared after each load so the next load
		/// starts empty.
		/// </summary>
		private List<Place> mPlaceBuffer = new List<Place>();
		/// <summary>
		/// Area whose places were last loaded; null means nothing counts as shown, so the next load
		/// requests every position of the current area.
		/// </summary>
		private Area? mLastShowingArea;
		//点击空地
		private bool mLockClickGround;

		/// <summary>
		/// The flag lives in the view data, so it is shared with whatever else holds that data;
		/// setting it true makes the loop reload on its next pass.
		/// </summary>
		private bool CurrAreaDirty
		{
			get	{ return mViewData.Overseas.CurrAreaDirty.Value; }
			set	{ mViewData.Overseas.CurrAreaDirty.Value = value; }
		}

	
		//点击了空地的类型和一些属性
		public override void OnViewLoad (object[] args)
		{
			//初始化数据
			mViewData.Overseas.GlobalArea.Value = mWorldService.GlobalPlaceArea;
			mViewData.Overseas.ValidArea.Value = mWorldService.ValidPlaceArea;
			mWorldService.GetHomelands ().ForEach (i => mViewData.Overseas.AddHomeland (i));
            // Only BUILDED and BUILDABLE buildings get view entries here; a building that later
            // leaves NONE is added by OnBuildingStateChanged.
            mBuildingService.GetBuildings().Filter(i => i.State.IsIn(BuildingState.BUILDED, BuildingState.BUILDABLE)).ForEach(i => mViewData.MainCity.AddBuilding(i));

			mViewData.Overseas.SelfPos.Value = mWorldService.MyPosition;
            // Vector2 is a struct, so the position is copied, edited and assigned back; editing
            // the copy alone would not store anything. OnImperialAwardChanged repeats this
            // mapping.
            mViewData.MainCity.ImperialAwards.RefreshDataList<ImperialAward>(mIAS.Awards, (data, award) =>
            {
                data.ItemID.Value = award.ItemID;
                Vector2 pos = data.Position.Value;
                pos.x = award.X;
                pos.y = award.Y;
                data.Position.Value = pos;
            });

			//伤员列表数据显示
            mBarracksService.GetSoldierList().Stream().ForEach(i => mViewData.MainCity.UpdateSoldierNum(i)); 
			//事件绑定
			mBEG.onStateChanged.AddHandler (OnBuildingStateChanged);
			mBEG.onChanged.AddHandler (OnBuildingChanged);

			mWEG.onWorldStateChanged.AddHandler (OnWorldStateChanged);
			mWEG.onFocus.AddHandler (OnFocus);
			mWEG.onAbsoluteFocus.AddHandler (OnAbsoluteFocus);

			mTTEG.onStep.AddHandler (OnTimeTriggerStep);
			mTTEG.onCompleted.AddHandler (OnTimeTriggerComplete);
			mBaEG.onSoldierChanged.AddHandler (OnSoldierChanged);
			mBEG.onSpeedUpSucceed.AddHandler (OnBuildQueueSpeedUp);

			mWEG.onQTAdded.AddHandler (OnQTAdded);
			mWEG.onQTRemoved.AddHandler (OnQTRemoved);
			mWEG.onQTStateChanged.AddHandler (OnQTStateChanged);
			mWEG.onRelocateSucc.AddHandler (OnRelocateSucc);
			mPEG.onProduceStep.AddHandler (OnProducerStep);
			mPEG.onTaskRemoved.AddHandler (OnTaskRemoved);
			mWEG.onPlaceChanged.AddHandler (OnPlaceChanged);
			mIAEG.onImperialAwardChanged.AddHandler (OnImperialAwardChanged);
			mGEG.onGainChanged.AddHandler (OnGainChanged);
			mPlayerEG.onUpdateBuildingShowInfo.AddHandler (OnUpdateBuildingShowInfo);
			mBEG.onBuildQueueChanged.AddHandler (OnBuildQueueChanged);
			// The loop keeps running until OnViewUnload cancels the job.
			mUpdateSpacesJob = UpdatePlacesLoop ().RunAsJob ();
		}

		public override void OnViewActivated ()
		{
			// Unlike the handlers above, this one is attached only while the view is active.
			mPEG.onNumberChanged.AddHandler (OnProducerNumberChanged);
		}

		public override void OnViewDeactivate ()
		{
			mPEG.onNumberChanged.RemoveHandler (OnProducerNumberChanged);
		}

		public override void OnViewUnload ()
		{
			// The null check lets unload run even if the job was never started or was already
			// cancelled.
			if (mUpdateSpacesJob != null) 
			{
				mUpdateSpacesJob.Cancel ();
				mUpdateSpacesJob = null;
			}
			
			mViewData.Overseas.ClearPlace ();

			mBEG.onStateChanged.RemoveHandler (OnBuildingStateChanged);
			mBEG.onChanged.RemoveHandler (OnBuildingChanged);

			mWEG.onWorldStateChanged.RemoveHandler (OnWorldStateChanged);
			mWEG.onFocus.RemoveHandler (OnFocus);
			mWEG.onAbsoluteFocus.RemoveHandler (OnAbsoluteFocus);

			mTTEG.onStep.RemoveHandler (OnTimeTriggerStep);
			mTTEG.onCompleted.RemoveHandler (OnTimeTriggerComplete);
			mBaEG.onSoldierChanged.RemoveHandler (OnSoldierChanged);
			mBEG.onSpeedUpSucceed.RemoveHandler (OnBuildQueueSpeedUp);

			mWEG.onQTAdded.RemoveHandler (OnQTAdded);
			mWEG.onQTRemoved.RemoveHandler (OnQTRemoved);
			mWEG.onQTStateChanged.RemoveHandler (OnQTStateChanged);
			mWEG.onRelocateSucc.RemoveHandler (OnRelocateSucc);
			mPEG.onProduceStep.RemoveHandler (OnProducerStep);
			mPEG.onTaskRemoved.RemoveHandler (OnTaskRemoved);
			mWEG.onPlaceChanged.RemoveHandler (OnPlaceChanged);
			mIAEG.onImperialAwardChanged.RemoveHandler (OnImperialAwardChanged);
			mGEG.onGainChanged.RemoveHandler (OnGainChanged);
			mPlayerEG.onUpdateBuildingShowInfo.RemoveHandler (OnUpdateBuildingShowInfo);
			mBEG.onBuildQueueChanged.RemoveHandler(OnBuildQueueChanged);
		}

		#region 点击地图
		/// <summary>
		/// Handles a tap on the map: only ornamental places inside the valid area that have a view
		/// entry react. For those it offers relocation to that position through a confirm box. The
		/// coroutine yields nothing and ends in the same call.
		/// </summary>
		public IEnumerator<Yieldable> AccessGround (Pos pos)
		{
			if (false == mLockClickGround)
			{
				Place place = mWorldService.GetPlace<Place> (pos);
				if (mWorldService.ValidPlaceArea.Contains (pos) && mViewData.Overseas.PlaceDic.ContainsKey (pos) &&
				   place != null && place.Type == PlaceType.ORNAMENTAL) 
				{
					// The lock is released as soon as the box is opened, not when the player
					// answers, so it guards only the body of this call.
					mLockClickGround = true;
				
					OrnamentalPlaceViewData ovd = (OrnamentalPlaceViewData)mViewData.Overseas.PlaceDic [pos];
					ovd.ShowTween.Trigger (0.2f);
					PositionDTO location = new PositionDTO ();
					location.col = pos.Col;
					location.row = pos.Row;

					// The city item model is looked up with an ID read from the Local table, and
					// relocation is tried against it to get the costs.
					int cityID = (int)Local.Ins ["WORLD_CITY_ITEMID"];
					CityModel cm = mItemService.GetItemModel<CityModel> (cityID);
					ActionResult tryResult = mItemService.TryToDoAction (LocalAction.WORLD_CITY_RELOCATE, cm);

					// The default offer pays with sycee, using its expected amount, and is sent as
					// relocate type 2.
					DemandResult dr = tryResult.GetResCostDemandResult (ResourcesType.SYCEE);
					string tip = CommonExtensions.GetLan ("WORLD_USE_SYCEE_RELOCATE_TIP").Formatx (
						dr.ExpectValue, dr.Model.Name, pos.Col, pos.Row);
					int relocateTypeID = 2;
					// If the migration goods demand is satisfied, the offer switches to goods and
					// type 1, replacing the sycee tip.
					dr = tryResult.GetGoodsCostDemandResult (GoodsType.MIGRATION);
					if (dr.Satisfied)
					{
						tip = CommonExtensions.GetLan ("WORLD_USE_GOODS_RELOCATE_TIP").Formatx (
							dr.Model.Name, pos.Col, pos.Row);
						relocateTypeID = 1;
					}

					// The lambda captures location and relocateTypeID after the choice above, so
					// confirming uses whichever offer was shown.
					Action sureCallback = () => mWorldService.Relocate(location, relocateTypeID);
					ViewFacade.OpenNormalConfirmBox (tip, sureCallback);
					mLockClickGround = false;
				}
			}
			yield break;
		}

		public void AccessPlace (PlaceViewData vd)
		{
			// Place types other than these three are ignored.
			switch (vd.Type.Value) 
			{
				case PlaceType.MINE:
					MinePlaceViewData mpvd = (MinePlaceViewData)vd;
					// Owner nation names are joined with no separator, starting from an empty
					// string; a mine with no homelands yields an empty owner.
					string owner = mpvd.Homelands.Stream ()
                        .Map(i => i.NationName_C)
						.Reduce (string.Empty, (s1, s2) => s1 + (string)s2);
					ViewFacade.OpenMineInfo ((MinePlace)mpvd.MinePlace, owner);
					break;
				case PlaceType.CITY:
					CityPlaceViewData cpvd = (CityPlaceViewData)vd;
					CityPlace cp = cpvd.CityPlace.Value;
					// Your own city opens the self variant of the player info; any other city
					// opens the player variant.
					PlayerInfoOpenType openType = PlayerInfoOpenType.WORLD_SELF;
					if (false == cp.IsMyself)
					{
						openType = PlayerInfoOpenType.WORLD_PLAYER;
					}
                    ViewFacade.OpenCommonPlayerInfo(cp.PlayerID, openType, (CityPlace)cpvd.CityPlace);
					break;
                case PlaceType.CAPITAL:
                    CapitalPlaceViewData caPVD = (CapitalPlaceViewData)vd;
                    ViewFacade.OpenCapital(caPVD.CapitalPlace.Value.Model.Mark);
						break;
			}
		}
		#endregion

		public void GainImperialAward (int itemID)
		{
			mIAS.GainAward(itemID);
		}

		/// <summary>
		/// Acts on the bubble state left by OnProducerStep and OnTimeTriggerStep. The two free
		/// states speed up at no cost through the VIP paths, and the other states open the matching
		/// building panel. An empty or unknown StatusType does nothing.
		/// </summary>
		public void FreeClearCD (BuildingViewData viewData)
		{
			Building b = mBuildingService.GetBuilding ((int)viewData.ItemID);
			if ((string)viewData.StatusType == "free_build") 
			{
				// The building may no longer have a build queue, in which case there is nothing to
				// speed up.
				BuildQueue bq = mBuildingService.GetBuildingBuildQueue (b.ID);
				if (bq != null) 
				{
					mBuildingService.SpeedUp (bq.ID, BuildingSpeedType.VIP);
				}
			} else if ((string)viewData.StatusType == "free_science") 
			{
				mProductionService.SpeedUp (b.Model.ProducerID, ProduceSpeedType.SCIENCE_PRODUCE_SPEED_UP_VIP);
			} else if ((string)viewData.StatusType == "goods") 
			{
				ViewFacade.OpenManufature (b, 2); 
			} else if ((string)viewData.StatusType == "science") 
			{
				ViewFacade.OpenAcademeTechTab (b);
			} else if ((string)viewData.StatusType == "soldier_produce") 
			{
				ViewFacade.OpenBarracks (b, 2);
			} else if ((string)viewData.StatusType == "soldier_transform") 
			{
				ViewFacade.OpenParadeGround (b, 2);
			}
		}

		public void OpenBattlerInfo (int itemID)
		{
			ViewFacade.OpenBarracksSoldierInfo (itemID);
		}

		public void EntryBuilding (int itemID)
		{
			mBuildingService.Entry (itemID);
		}


		private void OnWorldStateChanged (WorldService source, WorldState state)
		{
			// Marks the area dirty so the loop reloads places for the new state.
			CurrAreaDirty = true;
			if (state == WorldState.MAIN_CITY)
			{
				// Entering the main city drops all travel routes. Otherwise the routes are rebuilt
				// from active quest tasks through OnQTStateChanged, which adds a missing route or
				// updates an existing one.
				mViewData.Overseas.ClearTravelRoute ();
			} else
			{
				mWorldService.GetInitiativeQTs ()
					.Filter (i => i.TaskState.IsIn (QuestState.GO_TO, QuestState.COME_BACK))
						.ForEach (i => OnQTStateChanged (mWorldService, i));
			}
			// The state is published only after routes are prepared.
			mViewData.State.Value = state;
		}

		private void OnBuildingChanged (Building building)
		{
			mViewData.MainCity.UpdateBuilding (building);
		}

		/// <summary>
		/// In the main city the focus moves the content position; overseas it raises the map focus
		/// event with the effect flag.
		/// </summary>
		private void OnFocus (WorldService source, WorldState state, Pos pos, bool showFocusEff)
		{
			if (state == WorldState.MAIN_CITY) 
			{
				FocusMainCity (pos);
			} else 
			{
				mViewData.Overseas.ShowFocusEff.Value = showFocusEff;
				mViewData.Overseas.OnFocus.Trigger (pos);
			}

		}

		private void OnAbsoluteFocus (WorldService source, WorldState state, Pos pos)
		{
			if (state == WorldState.MAIN_CITY) 
			{
                // Coordinates are negated before focusing, e.g. Pos (3, 5) becomes (-3, -5).
                // Overseas absolute focus is ignored.
                FocusMainCity(Pos.Create(-pos.Col, -pos.Row));

			}
		}

		private void FocusMainCity (Pos pos)
		{
			mViewData.MainCity.OnFocus.Trigger (new Vector2 (pos.Col, pos.Row));
			mViewData.MainCity.ContentPos.Value = pos;
		}

		private void OnBuildingStateChanged (Building building, BuildingState oldState)
		{
			// A building whose old state is NONE has just appeared, so it needs a new view entry
			// instead of an update.
			if (oldState == BuildingState.NONE) 
			{
				mViewData.MainCity.AddBuilding (building);
			} else 
			{
				mViewData.MainCity.UpdateBuilding (building);
			}
		}

		private void OnTaskRemoved (Producer producer)
		{
			// Only these four producer types drive building bubbles.
			if (producer.Type.IsIn (ProducerType.SOLDIER, ProducerType.GOODS, 
				    ProducerType.SOLDIER_TRANSFORM, ProducerType.SCIENCE)) 
			{
				// Takes the building of the producer through .Value and assumes both it and its
				// view entry exist.
				Building building = mBuildingService.GetBuilding (producer).Value;
				BuildingViewData bvd = mViewData.MainCity.BuildingDic.Get (building.ID);
				bvd.ShowStatus.Value = false;
				bvd.StatusType.Value = string.Empty;
			}
		}

		//producer改变则状态也改变
		private void OnProducerStep (Producer producer)
		{
			if (producer.Type.IsIn (ProducerType.SOLDIER, ProducerType.GOODS, 
				    ProducerType.SOLDIER_TRANSFORM, ProducerType.SCIENCE))
			{
                
				Building building = mBuildingService.GetBuilding (producer).Value;
				BuildingViewData bvd = mViewData.MainCity.BuildingDic.Get (building.ID);
                // A free_build bubble takes priority, and producer steps never overwrite it.
                if ((string)bvd.StatusType == "free_build")
                    return;
                // With no task in production, the bubble is left as it is; OnTaskRemoved clears
                // it.
                if (producer.GetTaskInProduction () != null)
                {
                    bvd.ShowStatus.Value = true;
                    // Only science producers split into a free and a paid state; the other types
                    // get a single state whether or not CanFree is true.
                    var canFree = mVipService.CanFree(producer.GetTaskInProduction().TotalRemain);
                    if (producer.Type == ProducerType.SCIENCE)
                    {
                        if (canFree)
                            bvd.StatusType.Value = "free_science";
                        else
                            bvd.StatusType.Value = "science";
                    }
                    else if (producer.Type == ProducerType.SOLDIER_TRANSFORM)
                    { 
                        bvd.StatusType.Value = "soldier_transform";
                    }
                    else if (producer.Type == ProducerType.SOLDIER)
                    { 
                        bvd.StatusType.Value = "soldier_produce";
                    }
                    else if (producer.Type == ProducerType.GOODS)
                    { 
                        bvd.StatusType.Value = "goods";
                    }
                }
            }
						
		}

		private void OnImperialAwardChanged ()
		{
			mViewData.MainCity.ImperialAwards.RefreshDataList<Assets.Src.SG.M.MImperialAward.Domain.ImperialAward>(mIAS.Awards, (data, award) =>
			{
				data.ItemID.Value = award.ItemID;
				Vector2 pos = data.Position.Value;
				pos.x = award.X;
				pos.y = award.Y;
				data.Position.Value = pos;
			});
		}

		private void OnTimeTriggerStep(TimeTrigger tt)
		{
			if (tt.Type == TimeTriggerType.BUILDING_QUEUE) 
			{
				BuildQueue bq = tt.GetData<BuildQueue> ();
				// Queue entries with no positive BuildingID have no building to update.
				if (bq.BuildingID > 0) 
				{
					Building building = mBuildingService.GetBuilding(bq.BuildingID);
					BuildingViewData bvd = mViewData.MainCity.BuildingDic.Get (building.ID);
					// Updates the upgrade progress bar with the trigger's schedule and its
					// remaining time as text.
					bvd.UpgradeCDPBarVD.Update (tt.CurrSchedule, tt.CurrRemain.FormatTimeSpan (true));
                    bvd.IsInUpgradeCD.Value = true;
                    // On every upgrade step the bubble is set to free_build or cleared, so any
                    // producer state on the same building is overwritten while it upgrades.
                    if (mVipService.CanFree(tt))
                    {
                        bvd.ShowStatus.Value = true;
                        bvd.StatusType.Value = "free_build"; 
                    }
                    else
                    {
                        bvd.ShowStatus.Value = false;
                        bvd.StatusType.Value = string.Empty;
                    }
                }
			} else if (tt.Type == TimeTriggerType.WORLD_QUEST_TASK_CD) 
			{
				QuestTask qt = tt.GetData<QuestTask> ();
				ObsDictionary<int, TravelRouteViewData> dic = mViewData.Overseas.TravelRouteDic;
				TravelRouteViewData trvd;
				// A quest task may have no route on show, for example in the main city, so the
				// lookup is optional.
				if (dic.TryGetValue (qt.ItemID, out trvd)) 
				{
					trvd.UpdateSchedule (tt);
				}
			}
		}
		//tt完成，building custom data和state也要相应改变
		private void OnTimeTriggerComplete (TimeTrigger tt)
		{
			if (tt.Type == TimeTriggerType.BUILDING_QUEUE) 
			{
				BuildQueue bq = tt.GetData<BuildQueue> ();
				if (bq.BuildingID > 0) 
				{
					Building building = mBuildingService.GetBuilding(bq.BuildingID);
					BuildingViewData bvd = mViewData.MainCity.BuildingDic.Get (building.ID);
                    // Completion resets the bar and bubble unconditionally, including any producer
                    // state.
                    bvd.UpgradeCDPBarVD.Update (0, string.Empty);
                    bvd.IsInUpgradeCD.Value = false;
                    bvd.ShowStatus.Value = false;
                    bvd.StatusType.Value = string.Empty;
                }
			}
		}
		//如果UsedBuildQueue得到的building都不包括当前building ，则显示进度条和冒泡状态改为无
		private void OnBuildQueueChanged()
		{
			// Collects the IDs of buildings that hold a used build queue. Any building outside
			// that set has its bar reset and a stale free_build bubble cleared, while other bubble
			// states are kept.
			var set = mBuildingService.GetUsedBuildQueueList ().Map (queue => queue.BuildingID).ToSet();
			mBuildingService.GetBuildings ().ForEach (building =>
			{
				if(!set.Contains(building.ID)){
					BuildingViewData bvd = mViewData.MainCity.BuildingDic.Get (building.ID);
					// Not every building has view data, since only some states are added, so each
					// step is null-checked.
					if(bvd != null)
					{
						if(bvd.UpgradeCDPBarVD != null){
							bvd.UpgradeCDPBarVD.Update (0, string.Empty);
							bvd.IsInUpgradeCD.Value = false;
						}
						if((string)bvd.StatusType == "free_build"){
							bvd.ShowStatus.Value = false;
							bvd.StatusType.Value = string.Empty;
						}
					}
				}
			});
		}
           
		//加速了bq 如果building没有bq，则更改进度条和冒泡状态
		private void OnBuildQueueSpeedUp (BuildQueue bq, Building building)
		{
			// Resets the bar and bubble only when the building has no upgrade left after the
			// speed-up.
			if (!mBuildingService.HasUpgradeBuilding (building.ID)) 
			{
				BuildingViewData bvd = mViewData.MainCity.BuildingDic.Get (building.ID);
				bvd.UpgradeCDPBarVD.Update (0, string.Empty);
				bvd.IsInUpgradeCD.Value = false;
                bvd.ShowStatus.Value = false;
                bvd.StatusType.Value = string.Empty;
            }
		}

		private void OnRelocateSucc (WorldService source, Pos oldPos, Pos newPos)
		{
			// Relocation clears all shown places and forgets the last area, so the next load
			// fetches the whole new area. It is also marked dirty to trigger that load.
			mViewData.Overseas.ClearPlace ();
			mLastShowingArea = null;
			CurrAreaDirty = true;

			mViewData.Overseas.SelfPos.Value = newPos;

			ViewService.CloseView ("PACKAGES");
			// Switches to the overseas view and focuses the new position, then shows the success
			// prompt with its coordinates.
			mWorldService.ChangeaWorldState (WorldState.OVERSEAS);
			mWorldService.Focus (newPos);

			ViewFacade.OpenPrompt (CommonExtensions.GetLan ("WORLD_RELOCATE_SUCC_TIP").Formatx (newPos.Col, newPos.Row));
		}
		//士兵变更时更改对相应的士兵伤员数据
		private void OnSoldierChanged (Soldier soldier)
		{
			mViewData.MainCity.UpdateSoldierNum (soldier);
		}
		//已完成数量改变时 如果该物品是士兵，则arrow播放生产士兵的动画
		private void OnProducerNumberChanged (Producer producer, ProduceTask task, int num, int localNum, int alter)
		{
			// Only the first product of the task decides whether the soldier animation plays.
			ItemModel item = mItemService.GetItemModel<ItemModel> (task.FirstProduct.ItemID);
			if (item.ItemType == SGItemType.SOLDIER) 
			{
				mViewData.MainCity.OnProduceSoldier.Trigger (producer);
			}
		}

		private void OnQTAdded (WorldService ws, QuestTask qt)
		{
			// Only tasks going out or coming back have a route.
			if (qt.TaskState.IsIn (QuestState.GO_TO, QuestState.COME_BACK)) 
			{
				mViewData.Overseas.AddTravelRoute (qt, ws.MyPosition, mPlayerService.Player);
			}
		}

		private void OnQTRemoved (WorldService ws, QuestTask qt)
		{
			mViewData.Overseas.RemoveTravelRoute (qt.ItemID);
		}
		//如果questtask state返回COME_BACK或GO_TO则更新该questtask不存在，则更新或remove questTasklist中的该task
		private void OnQTStateChanged (WorldService ws, QuestTask qt)
		{
			// Existing routes are updated while the task travels and removed otherwise. A missing
			// route is added only if the task travels.
			TravelRouteViewData trvd = mViewData.Overseas.TravelRouteDic.Get (qt.ItemID);
			if (trvd != null) 
			{
				if (qt.TaskState.IsIn (QuestState.GO_TO, QuestState.COME_BACK)) 
				{
					trvd.Update (qt, ws.MyPosition, mPlayerService.Player);
				} else 
				{
					mViewData.Overseas.RemoveTravelRoute (qt.ItemID);
				}
			} else 
			{
				if (qt.TaskState.IsIn (QuestState.GO_TO, QuestState.COME_BACK)) 
				{
					mViewData.Overseas.AddTravelRoute (qt, ws.MyPosition, mPlayerService.Player);
				}
			}
		}
		//如果place已在显示，则更新该place
		private void OnPlaceChanged (Place place)
		{
			PlaceViewData pvd = mViewData.Overseas.PlaceDic.Get (place.Position);
			if(pvd != null)
			{
				pvd.Update(place);
			}
		}
		
		//gs type,如果有改变，可能是的place ，而place又改变，则执行changed
		private void OnGainChanged (GainService gs, GainType type)
		{
			if (type == GainType.CITY_PROTECTED) 
			{
				// Your own place may be missing. If it exists, its protection flag is set from the
				// gain service, and the view is refreshed through OnPlaceChanged when the place is
				// on show.
				CityPlace cp = mWorldService.MyPlace;
				if (cp != null) 
				{
					cp.Protecting = gs.IsGaining (type);
					OnPlaceChanged (cp);
				}
			}
		}
		//更新缓存信息 为建筑设置显示信息，如果是自己，则更新界面
		private void OnUpdateBuildingShowInfo (PlayerService ps, int itemID, string info)
		{
			Building building = mBuildingService.GetBuilding (itemID);
			// The info is stored on the building before the view entry is refreshed from it.
			building.Inner.SetShowInfo (info);
			mViewData.MainCity.UpdateBuilding (building);
		}
		#region 更新空间显示
		/// <summary>
		/// Runs for the lifetime of the view. A dirty area triggers one load pass. Queued removals
		/// are then drained one per iteration with no yield in between, and a frame is yielded only
		/// when the queue is empty.
		/// </summary>
		private IEnumerator<Yieldable> UpdatePlacesLoop ()
		{
            while (true)
            {
                if (CurrAreaDirty)
                {
                    mViewData.Overseas.GlobalArea.Value = mWorldService.GlobalPlaceArea;
                    Area area = mViewData.Overseas.CurrArea.Value;
                    // The flag is cleared before the asynchronous load, so a change made while it
                    // waits sets the flag again and causes another pass.
                    CurrAreaDirty = false;
                    mViewData.Overseas.ValidArea.Value = mWorldService.ValidPlaceArea;
                    mViewData.Overseas.SelfPos.Value = mWorldService.MyPosition;
                    List<Place> places = mPlaceBuffer;
                    // With a previous area, only positions that area did not contain are
                    // requested. With none, every position of the current area is requested.
                    Func<Pos, bool> notInArea = i => mLastShowingArea.HasValue ? !mLastShowingArea.Value.Contains(i) : true;
                    yield return mWorldService.GetPlacesAsync(area.Stream().Filter(notInArea), places);
                    foreach (Place i in places)
                    {
                        mViewData.Overseas.AddPlace(i);
                    }
                    places.Clear();

                    if (mLastShowingArea.HasValue)
                    {
                        // Positions of the old area that fall outside the new one are queued for
                        // removal below.
                        mLastShowingArea.Value.Stream().Filter(i => !area.Contains(i)).ForEach(i => mPosToRemove.Enqueue(i));
                    }
                    mLastShowingArea = area;
                }

                if (mPosToRemove.Count > 0)
                {
                    Pos pos = mPosToRemove.Dequeue();
                    mViewData.Overseas.RemovePlace(pos);
                }
                else
                {
                    yield return null;//等待一帧
                }
            }
        }
		#endregion
	}
}
