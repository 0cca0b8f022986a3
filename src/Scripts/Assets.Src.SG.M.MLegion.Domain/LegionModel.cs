/*
 * Fixed item model: every instance reports item type LEGION, the same constant item ID and the
 * same alias, whatever data it holds.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegion.Domain
{
    class LegionModel : BasicItemModel
    {
        public override SGItemType ItemType
        {
            get { return SGItemType.LEGION; }
        }

        public override int ItemID
        {
            get
            {
                // Constant, so every LegionModel instance maps to this single item ID.
                return 1069000000;
            }
        }

        public override string Alias
        {
            get
            {
                return "LEGION$legion";
            }
        }
    }
}
