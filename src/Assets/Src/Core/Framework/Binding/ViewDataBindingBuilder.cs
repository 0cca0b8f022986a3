/*
 * Binding step that attaches a ViewData type and returns itself so more calls can chain.
 */
namespace Assets.Src.Core.Framework.Binding
{
    interface ViewDataBindingBuilder
    {
        ViewDataBindingBuilder ViewDataWith<TViewData>() where TViewData : ViewData;
    }
}
