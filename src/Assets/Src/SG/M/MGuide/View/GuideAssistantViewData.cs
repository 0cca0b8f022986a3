/*
 * Observable data for the guide assistant: a flag for whether a function is being announced, the
 * assistant's words, the function description and its icon name. Init starts all of them false or
 * empty.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGuide.View
{
	/// <summary>
	/// 引导助手: 助手的话, 或者新功能开启的图标与说明
	/// </summary>
	internal class GuideAssistantViewData : ViewData
	{
		public ObsVal<bool> FuncOpen { get; private set; }
		public ObsVal<string> WordInfo { get; private set; }
		public ObsVal<string> FuncDesc { get; private set; }
		public ObsVal<string> FuncIconName { get; private set; }

		protected override void Init()
		{
			this.FuncOpen = this.NewVal<bool>(false);
			this.WordInfo = this.NewVal<string>(string.Empty);
			this.FuncDesc = this.NewVal<string>(string.Empty);
			this.FuncIconName = this.NewVal<string>(string.Empty);
		}
	}
}
