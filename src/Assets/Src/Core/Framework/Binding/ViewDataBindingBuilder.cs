namespace Assets.Src.Core.Framework.Binding
{
    interface ViewDataBindingBuilder
    {
        void ViewDataWith<TViewData>() where TViewData : ViewData;
    }
}
