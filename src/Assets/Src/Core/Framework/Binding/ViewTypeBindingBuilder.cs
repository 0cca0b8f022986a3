/*
 * Binding step that assigns a ViewType, then moves on to view-data binding.
 */
namespace Assets.Src.Core.Framework.Binding
{
    interface ViewTypeBindingBuilder
    {
        ViewDataBindingBuilder ViewTypeTo(ViewType type);
    }
}
