/*
 * View categories: the world view and five UI layers.
 */
namespace Assets.Src.Core.Framework
{
    public enum ViewType
    {
        WORLD, UI_CONTENT, UI_CONTENT_UP, UI_POP, UI_GUIDE, UI_INFO
    }
}
