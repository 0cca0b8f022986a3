/*
 * First step of a fluent binding chain: To pairs a view type with its presenter type.
 */
namespace Assets.Src.Core.Framework.Binding
{
    interface ViewBindingBuilder
    {
        ViewTypeBindingBuilder To<TView, TPresenter>() where TView : BasicView<TPresenter>,new() where TPresenter : Presenter,new();
    }
}
