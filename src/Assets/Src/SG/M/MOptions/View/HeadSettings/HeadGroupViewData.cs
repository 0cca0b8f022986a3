/*
 * Defines the view-model types for picking a head or a head pendant. A group holds a list of head
 * items, and each item exposes observable fields that a bound widget can watch. The pendant
 * selector holds a list of groups plus the name and preview state of the current pendant. Lists
 * are filled by handing a source list and a callback to RefreshDataList, and the callback copies
 * one source object into one view item. Every field is created in Init, so fields are null until
 * Init has run.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MOptions.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MOptions.View.HeadSettings
{
	internal class HeadGroupViewData : ViewData
	{
		public HeadGroupViewData()
		{
		}

		protected override void Init()
		{
			this.HeadItemList = this.NewData<ListViewData<HeadItemViewData>>();
		}

		public ListViewData<HeadItemViewData> HeadItemList { get; private set; }

		/// <summary>
		/// The callback used by HeadSettingsPresenter (UpdateHead) copies a Head's model, item ID,
		/// open state, alpha and position into the matching item.
		/// </summary>
		public void UpdateHeadList(IList<Head> list, global::System.Action<HeadItemViewData, Head> updateAction)
		{
			this.HeadItemList.RefreshDataList(list, updateAction);
		}
	}

	internal class HeadItemViewData : ViewData
	{
		public HeadItemViewData()
		{
		}

		protected override void Init()
		{
			// The defaults describe an unselected, unopened, fully opaque item with no model; the
			// presenter sets the real values afterwards.
			this.Title = this.NewVal(string.Empty);
			this.HeadModel = this.NewVal<HeadModel>(null);
			this.IsShowTitle = this.NewVal(false);
			this.HeadName = this.NewVal(string.Empty);
			this.IsSelected = this.NewVal(false);
			this.IsOpened = this.NewVal(false);
			this.Alpha = this.NewVal(1f);
			this.HeadPos = this.NewVal(Vector3.zero);
		}

		public FF.Event.Observable.ObsVal<string> Title { get; private set; }
		public FF.Event.Observable.ObsVal<HeadModel> HeadModel { get; private set; }
		public FF.Event.Observable.ObsVal<bool> IsShowTitle { get; private set; }
		public FF.Event.Observable.ObsVal<string> HeadName { get; private set; }
		public FF.Event.Observable.ObsVal<bool> IsSelected { get; private set; }
		public FF.Event.Observable.ObsVal<bool> IsOpened { get; private set; }
		public FF.Event.Observable.ObsVal<float> Alpha { get; private set; }
		public FF.Event.Observable.ObsVal<Vector3> HeadPos { get; private set; }
	}

	internal class HeadPendantSelectVD : ViewData
	{
		public HeadPendantSelectVD()
		{
		}

		protected override void Init()
		{
			this.HeadSelectGroup = this.NewData<ListViewData<HeadGroupViewData>>();
			this.HeadName = this.NewVal(string.Empty);
			this.HeadPendant = this.NewVal(string.Empty);
			this.ShowHeadPendant = this.NewVal(false);
			this.HeadPendantPreviewPos = this.NewVal(Vector3.zero);
		}

		public ListViewData<HeadGroupViewData> HeadSelectGroup { get; private set; }
		public FF.Event.Observable.ObsVal<string> HeadName { get; private set; }
		public FF.Event.Observable.ObsVal<string> HeadPendant { get; private set; }
		public FF.Event.Observable.ObsVal<bool> ShowHeadPendant { get; private set; }
		public FF.Event.Observable.ObsVal<Vector3> HeadPendantPreviewPos { get; private set; }

		/// <summary>
		/// The source list always has exactly two entries, NORMAL then VIP, so the pendant selector
		/// shows one group per classify in that order.
		/// </summary>
		public void UpdateHeadSelectGroup(global::System.Action<HeadGroupViewData, HeadClassify> updateAction)
		{
			this.HeadSelectGroup.RefreshDataList(new List<HeadClassify>{
				HeadClassify.NORMAL,
				HeadClassify.VIP
			}, updateAction);
		}
	}
}
