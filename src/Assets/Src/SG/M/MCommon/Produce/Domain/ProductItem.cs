/*
 * Producible item: ItemCore plus production time and maximum output.
 */
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MCommon.Produce.Domain
{
    public interface ProductItem : ItemCore
    {
        long ProduceTime { get; }

        int MaxOutput { get; }
    }
}
