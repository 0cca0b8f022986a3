/*
 * Shared item identity: numeric item ID, alias, name and item type.
 */
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.Core.Framework.Domain
{
    public interface ItemCore
    {
        int ItemID { get; }

        string Alias { get; }

        string Name { get; }

        SGItemType ItemType { get; }

    }
}
