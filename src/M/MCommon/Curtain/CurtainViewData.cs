/*
 * Holds the curtain's title and a ShowCurtain flag that defaults to true. It also holds an OnOpen
 * signal whose bool argument CurtainPanel uses to decide whether to animate the opening.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon
{
	/// <summary>
	/// 开场画面的View的数据类。View们从外部接受的所有数据都存在这个类中。
	/// 注：与Domain类似，只保存数据，不做业务。只有简单的内部数据根据条件做某些初始化。
	/// 或提供从Models中转换载入的方法
	/// </summary>
	class CurtainViewData : ViewData
	{
		public ObsVal<string> Title { get; private set; }
		public ObsSignal<bool> OnOpen { get; private set; }
		public ObsVal<bool> ShowCurtain { get; private set; }

		protected override void Init()
		{
			Title = NewVal<string>( string.Empty );
			OnOpen = NewSignal<bool>();
			ShowCurtain = NewVal<bool>( true );
		}
	}
}
