using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MGuide.View
{
	/// <summary>
	/// 引导黑幕: 挡住引导高亮以外的点击, 没有操作
	/// </summary>
	internal class GuideBlackCurtainPresenter : Presenter
	{
	}
}
