/*
 * Builds the main city scene from a MainCityViewData and keeps it in step, and BindData must run
 * before anything else. It creates building visuals from prefabs keyed by building type, orders
 * them by height, binds battler visuals to soldier counts, reads the producer-to-mark-line table,
 * and subscribes to building additions, focus requests and soldier production. Each production
 * event clones the produced item's avatar and tweens it along a mark line. The running tweens are
 * kept in mSequences so OnDestroy can kill those still playing.
 */
using System;
using System.Collections.Generic;
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Visual;
using FF.Common;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Assets.Src.SG.M.MWorld.Visual
{
	class MainCityPanel : UIVisualElement
	{
		[SerializeField]
		private GameObject buildingPanel;

		[SerializeField]
		private List<GameObject> bvpList;

		[SerializeField]
		private List<MainCityBattlerVisual> battlers;

		[SerializeField]
		private GameObject content;

		[SerializeField]
		private List <MainCityMarkLine> markLines;

		[SerializeField]
		private List <GameObject> avatars;

		[SerializeField]
		private GameObject battlerPanel;

		[SerializeField]
		private ListPanel imperialAwardPanel;

		private IDictionary<BuildingType, GameObject> mBVPMap;

		/// <summary>
		/// Live building visuals keyed by the building's item ID. A type change swaps the entry for
		/// a visual of the new type.
		/// </summary>
		private IDictionary<int, BuildingVisual> mBVMap;

		private IDictionary<int, MainCityBattlerVisual> mBattlerMap;

		private MainCityViewData mViewData;

		/// <summary>
		/// Maps a producer ID to a mark-line name, read from a localized setting. Producers that
		/// are not listed use Line1.
		/// </summary>
		private IDictionary <long,string> mIDLineNameMapping;

		private IDictionary<string,MainCityMarkLine> mMarkLineDic;

		private IDictionary<int,GameObject> mAvatarDic;

		/// <summary>
		/// Soldier-production sequences that are still playing, keyed by their tween ID. Entries
		/// are removed on completion, and the rest are killed in OnDestroy.
		/// </summary>
		private readonly IDictionary <int,Sequence > mSequences = new Dictionary <int, Sequence>();
		

		public void BindData(MainCityViewData vd)
		{
			mViewData = vd;
			// Avatar objects are named prefix_itemID, e.g. avatar_1001 is keyed 1001. A name
			// without an underscore, or with a non-numeric second part, makes the index or
			// int.Parse throw.
			mAvatarDic = avatars.Stream().ToDic(i => int.Parse(i.name.Split('_')[1]));
			mBVMap = new Dictionary<int, BuildingVisual>();
			mBVPMap = new Dictionary<BuildingType, GameObject>();

			foreach (var bvp in bvpList)
			{
				var name = bvp.name;
				// The text after the first underscore is the type, e.g. BVP_HOUSE gives HOUSE.
				// With no underscore, IndexOf returns -1 and the whole name is used. Two prefabs
				// of the same type make Add throw.
				var typeStr = name.Substring(name.IndexOf("_") + 1);
				var type = typeStr.ToEnum<BuildingType>();
				mBVPMap.Add(type, bvp);
			}

			imperialAwardPanel.BindData(vd.ImperialAwards.DataList,
			                            (item, data) =>
			                            {
				                            item.GetComponent<ImperialAwardItem>().BindData(data);
			                            });

			mMarkLineDic = markLines.Stream().ToDic(i => i.LineName);

			mIDLineNameMapping=new Dictionary <long,string>();

			var str = "MAINCITY_SOLDIER_PRODUCTION_LINE_MAPPING".GetLan();

			// The setting is a flat comma list of id,lineName pairs, e.g. 101,Line2,102,Line3 maps
			// 101 to Line2 and 102 to Line3. Empty entries are dropped before pairing.
			var parts = str.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);

			for (int j = 0; j < parts.Length; j+=2)
			{
				var id = long.Parse(parts[j]);

				var lineName = parts[j+1];

				mIDLineNameMapping[id] = lineName;
			}

			vd.BuildingDic.Values.Stream().ForEach(i =>
			                                {
				                                AddBuilding(i);
			                                });

			UpdateBuildingLayer();

			mBattlerMap = new Dictionary<int, MainCityBattlerVisual>();
			battlers.Stream().ForEach(i =>
			                          {
				                          mBattlerMap.Add(i.ItemID, i);
			                          });

			// Soldier counts are keyed by item ID. A count with no matching battler throws inside
			// the lambda; the exception is caught and logged as a warning, so the other counts
			// still bind.
			vd.SoldierNumDic.Stream().ForEach(i =>
			                                  {
				                                  try
				                                  {
				                                  mBattlerMap[i.Key].BindData(i.Value);
				                                  }
				                                  catch(Exception)
				                                  {
				                                  
				                                  this.Warn("找水厂添加主城队伍Avatar!!");
				                                  
				                                  }
			                                  });

			// Buildings added later are created the same way, and the draw order is then
			// recomputed over all of them.
			vd.BuildingDic.OnAdded.AddHandler((s, key, value) =>
			                                  {
				                                  AddBuilding(value);
				                                  UpdateBuildingLayer();
			                                  });

			vd.OnFocus.OnTrigger.AddHandler((s, p) =>
			                                {
				                                Focus(p);
			                                });
			
			vd.OnProduceSoldier.OnTrigger.AddHandler((s, p) =>
			                                         {
				                                         string ln;

				                                         if(!mIDLineNameMapping.TryGetValue(p.ID,out ln))
				                                         {
					                                         ln = "Line1";
				                                         }
				                                         
				                                         var line = mMarkLineDic.Get(ln);

				                                         PlaySoldierProduction(p,line);
			                                         });

		}

		private void Focus(Vector2 p)
		{
			var screenSize = VisualUtils.GetScreenSize();

			var rectTrans = content.GetRectTrans();

			// The content may move from centre by at most half of how much it exceeds the screen
			// on each axis. For example, content 2000 wide on a 1000-wide screen allows x from
			// -500 to 500, so a request of 800 becomes 500.
			Vector2 extraSize = new Vector2((rectTrans.rect.width-screenSize.x)*0.5f,(rectTrans.rect.height-screenSize.y)*0.5f);

			p.x = Mathf.Clamp(p.x,-extraSize.x,extraSize.x);

			p.y = Mathf.Clamp(p.y,-extraSize.y,extraSize.y);

			// The clamped point is multiplied by the X scale only, so both axes assume a uniform
			// content scale.
			rectTrans.localPosition = p*rectTrans.localScale.x;
		}

		private void AddBuilding(BuildingViewData vd)
		{
			var bv = CreateBuildingVisual((BuildingType)vd.Type);

			bv.BindData(vd);

			// Item IDs are cast to int and used as keys; adding a second building with the same ID
			// throws.
			mBVMap.Add((int)vd.ItemID, bv);

			// When the building's type changes, the old visual is removed, unbound and released
			// with Back. A visual from the new type's prefab is then bound to the same view data
			// and stored under the same ID.
			this.Bind(vd.Type, t =>
			          {
				          mBVMap.Remove((int)vd.ItemID);
				          bv.UnbindData();
				          bv.gameObject.Back();

				          bv = CreateBuildingVisual((BuildingType)t);

				          bv.BindData(vd);

				          mBVMap.Add((int)vd.ItemID, bv);
			          });
		}

		private BuildingVisual CreateBuildingVisual(BuildingType t)
		{
			// Throws if no prefab in bvpList was named for this type.
			var p = mBVPMap[t];
			var bv = p.Clone().AddTo(buildingPanel).GetComponent<BuildingVisual>();

			return bv;
		}

		/// <summary>
		/// 更新建筑的层级关系
		/// </summary>
		private void UpdateBuildingLayer()
		{
			// Visuals are sorted by anchored y in ascending order, and each is passed to ToBottom
			// in that order, so their relative sibling order follows y.
			mBVMap.Values.Stream().Map(i =>
			                           {
				                           return i.gameObject;
			                           }).Sort((a, b) =>
			                                   {
				                                   float result = a.GetRectTrans().anchoredPosition.y - b.GetRectTrans().anchoredPosition.y;

				                                   if (result < 0)
				                                   {
					                                   return -1;
				                                   }
				                                   if (result > 0)
				                                   {
					                                   return 1;
				                                   }

				                                   return 0;
			                                   }).ForEach(i =>
			                                              {
				                                              i.ToBottom();
			                                              });

		}

		private void PlaySoldierProduction(Producer producer,MainCityMarkLine line)
		{
			// Runs the coroutine as a job so the event handler returns at once, and several
			// soldiers can walk at the same time.
			DoPlaySoldierProduction(producer,line).RunAsJob();
		}

		private IEnumerator<Yieldable> DoPlaySoldierProduction(Producer producer,MainCityMarkLine line)
		{
			var speed = 40;

			// Showing a soldier needs at least two marks, a task in production, and an avatar for
			// its first product's item ID. If any of these is missing, nothing is shown.
			if(line.Marks.Count<=1)
			{
				yield break;
			}

			if(producer.GetTaskInProduction().IsNull())
			{
				yield break;
			}

			var itemID=producer.GetTaskInProduction().FirstProduct.ItemID;

			GameObject avatar;

			if(!mAvatarDic.TryGetValue(itemID,out avatar))
			{
				yield break;
			}


			// A fresh copy of the avatar is placed under battlerPanel at the first mark, leaving
			// the template untouched.
			avatar=avatar.Clone().AddTo(battlerPanel).ToBottom().MoveTo(line.Marks[0],Space.World);

			var avatarTran = avatar.GetRectTrans();

			var seq = DOTween.Sequence();

			seq.SetId(IDs.NewID("MainCityPanel"));

			// The sequence is registered under its new ID so OnDestroy can reach it, and
			// OnComplete removes only this entry.
			mSequences[(int)seq.id] = seq;

			seq.OnComplete(() =>
			               {
				               mSequences.Remove((int)seq.id);
			               });

			for(int i = 1; i < line.Marks.Count; i++)
			{
				var fromMarkPos = line.Marks[i-1].anchoredPosition;

				var toMarkPos = line.Marks[i].anchoredPosition;

				var distance = Vector2.Distance(fromMarkPos,toMarkPos);

				// Speed is a constant 40 units per second, so a 120-unit segment takes 3 seconds.
				var duration = distance/speed;

				var tweener = avatarTran.DOAnchorPos(toMarkPos,duration).SetEase(Ease.Linear);

				//昙花一现的兵要从右向左看
				tweener.OnStart(()=>
				                {
				                	// Facing is set at the start of each segment. Moving left or
				                	// straight up or down keeps the default scale, while moving
				                	// right mirrors the avatar on X.
				                	if(toMarkPos.x<=fromMarkPos.x)
				                	{
				                		avatar.ResetScale();
				                	}
				                	else
				                	{
				                		avatar.ReversalX();
				                	}        
				                });

				seq.Append(tweener);
			}

			yield return seq.Wait();

			// Once the whole path has played, the copy is released with Back.
			avatar.Back();
		}

		void OnDestroy()
		{
			this.Debug("销毁MainCityPanel");

			// Kills the sequences still playing so they stop moving avatars of a destroyed panel,
			// and Clear then empties the map of these killed entries.
			mSequences.Values.Stream().ForEach(i =>
			                                   {
			                                   	i.Kill();
			                                   });

			mSequences.Clear();
		}
	}
}
