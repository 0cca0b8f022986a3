/*
 * Settable property bag pairing an item ID with a name, description and FuncPromptType.
 */
using System;

namespace Assets.Src.SG.M.MLegion.Domain
{
    class LegionFunction
    {
        public int ItemID { set; get; }
        public string Name { set; get; }
        public string Desc { set; get; }
        public FuncPromptType Type { set; get; }
    }
}
