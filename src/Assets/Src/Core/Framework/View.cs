/*
 * Game view contract: code, ID, type, state and behaviour flags, plus lifecycle calls InitOrReset,
 * Load, Enter, Pause, Continue, Exit and Unload, where Load, Enter and Exit return Yieldable
 * steps.
 */
using FF.Worker;

namespace Assets.Src.Core.Framework
{
    /// <summary>
    /// 游戏视图的顶层接口
    /// </summary>
    public interface View
    {


        string Code { get; }

        int ID { get; }

        ViewType Type { get; }

        ViewState State { get; }

        bool ExitOnPause { get; }

        bool Barrier { get; }

        bool BlockInteractionOnInOut { get; }

        UIEventAgent UIEventAgent { get; }

        void InitOrReset(object[] args);

        Yieldable Load(object[] args);

        Yieldable Enter(object[] args);

        void Pause();

        void Continue();

        Yieldable Exit();

        void Unload();
    }
}
