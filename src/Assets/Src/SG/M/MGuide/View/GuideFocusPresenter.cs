/*
 * Fills the guide focus data from the load arguments: a FocusCmdParam first and the RectTransform
 * to highlight second. It copies the description, its position, the width, the height and the
 * position type.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGuide.Domain;
using FF.IOC.Injection;
using UnityEngine;

namespace Assets.Src.SG.M.MGuide.View
{
	internal class GuideFocusPresenter : Presenter
	{
		[Inject(false)]
		private GuideFocusViewData mViewData;

		public override void OnViewLoad(object[] args)
		{
			base.OnViewLoad(args);

			FocusCmdParam param = (FocusCmdParam)args[0];
			mViewData.RectTrans.Value = (RectTransform)args[1];
			mViewData.Desc.Value = param.Desc;
			mViewData.DescPosition.Value = new Vector2(param.DescX, param.DescY);
			mViewData.Width.Value = param.Width;
			mViewData.Height.Value = param.Height;
			mViewData.Pos.Value = param.PosType;
		}
	}
}
