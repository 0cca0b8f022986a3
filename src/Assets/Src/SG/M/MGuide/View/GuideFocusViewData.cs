using  System;
using FF.IOC.Injection;
using Assets.Src.SG;
using Assets.Src.SG.Server;
using FF.Event;
using FF.Worker;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MGuide.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using Assets.Src.Core.Common;
using UnityEngine.UI;
using FF.Event.Observable;


namespace Assets.Src.SG.M.MGuide.View
{
	// a container for data from model and store the temp data to bind to view.
	// also it has other data need to bind to view
	internal class GuideFocusViewData : ViewData
	{
		public ObsVal<RectTransform> RectTrans { get; private set; }
		public ObsVal<String> Desc { get; private set; }
		public ObsVal<Vector2> DescPosition { get; private set; }
		public ObsVal<int> Width { get; private set; }
		public ObsVal<int> Height { get; private set; }
		public ObsVal<GuidePosition> Pos { get; private set; }

		public GuideFocusViewData()
		{

		}

		protected override void Init()
		{
			this.RectTrans = this.NewVal<RectTransform>(null);
			this.DescPosition = this.NewVal<Vector2>(Vector2.zero);
			this.Pos = this.NewVal<GuidePosition>(GuidePosition.LEFT);
			this.Desc = this.NewVal<String>(String.Empty);
			this.Width = this.NewVal<int>(0);
			this.Height = this.NewVal<int>(0);
		}

	}
}
