using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.Core.Framework.Binding
{
    /// <summary>
    /// 物品模型的绑定接口
    /// </summary>
    internal interface ItemModelBindingBuilder
    {

        /// <summary>
        /// 绑定到实现类
        /// </summary>
        void To<TModel>() where TModel : class, ItemModel;

    }
}
