/*
 * View lifecycle states from NONE through loading, entering, pause and exit to UNLOADED.
 */
namespace Assets.Src.Core.Framework
{
    public enum ViewState
    {
        NONE = 0, INITED, RESETED, LOADING, LOADED, ENTRYING, ENTRYED, PAUSE, EXITING, EXITED, UNLOADED
    }
}
