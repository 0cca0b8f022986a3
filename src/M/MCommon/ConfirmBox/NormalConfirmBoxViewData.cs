using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.ConfirmBox
{
	/// <summary>
	/// 通用选择确定框的 View 数据类。
	/// 注：与 Domain 类似，只保存数据，不做业务。只有简单的内部数据根据条件做某些初始化。
	/// 或提供从 Models 中转换载入的方法
	/// </summary>
	class NormalConfirmBoxViewData : ViewData
	{
		public ObsVal<string> Content { get; private set; } // 界面中间显示的描述
        public ObsVal<ConfirmBoxNotPromptType> NotPromptType { get; private set; } // 不再提醒的类型。 不再提醒项为空时，隐藏不再提醒相关的UI。
        public ObsVal<bool> ShowCancelBtn { get; private set; } // 是否显示 Cancel按钮。
        public ObsVal<bool> ShowNotPrompt { get; private set; } // 是否显示 不再提醒按钮。
        public ObsVal<bool> NotPrompt { get; private set; } // 不再提醒 状态。

        protected override void Init()
		{
			Content = NewVal<string>( string.Empty );
			NotPromptType = NewVal<ConfirmBoxNotPromptType>( ConfirmBoxNotPromptType.EMPTY );
			ShowCancelBtn = NewVal<bool>( true );
            ShowNotPrompt = NewVal<bool>( false );
            NotPrompt = NewVal<bool>( false );
		}
	}
}
