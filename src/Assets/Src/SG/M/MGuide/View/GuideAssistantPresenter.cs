/*
 * Fills the guide assistant data from an AssistantCmdParam passed as the first load argument, and
 * closes its view on request.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGuide.Domain;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MGuide.View
{
	internal class GuideAssistantPresenter : Presenter
	{
		[Inject(false)]
		private GuideAssistantViewData mViewData;

		public void Close()
		{
			CloseView();
		}

		public override void OnViewLoad(object[] args)
		{
			base.OnViewLoad(args);

			AssistantCmdParam param = (AssistantCmdParam)args[0];
			mViewData.FuncOpen.Value = param.FuncOpen;
			mViewData.FuncIconName.Value = param.FuncIconName;
			// Desc goes to the function description when a function opens, and to the assistant's
			// words otherwise. The field not chosen keeps its earlier value.
			if (param.FuncOpen)
			{
				mViewData.FuncDesc.Value = param.Desc;
			}
			else
			{
				mViewData.WordInfo.Value = param.Desc;
			}
		}
	}
}
