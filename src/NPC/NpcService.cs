/*
 * Resolves a display name for an NPC or an item. NpcService picks the source, and NpcUtil turns a
 * symbol into a localized lookup; Start and Stop have no work.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System;
using FF.Common;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MNpc
{
    class NpcService : Service
    {
        [FF.IOC.Injection.Inject]
        private ItemService mItemService;

        IEnumerator<Yieldable> Service.Start()
        {
            yield break;
        }

        void Service.Stop()
        {
        }

        /// <summary>
        /// A non-blank name or symbol wins, then a nonzero itemID reads the item model's Name, and
        /// otherwise the result is empty. For example, name "Guard" with a blank symbol and itemID
        /// 7 returns "Guard".
        /// </summary>
        public string GetName(string name, string symbol, int itemID = 0)
        {
            if (name.IsNotBlank() || symbol.IsNotBlank())
            {
                return NpcUtil.GetName(name, symbol);
            }
            else if (itemID != 0)
            {
                return mItemService.GetItemModel<ItemModel>(itemID).Name;
            }

            return string.Empty;
        }
    }
}

static class NpcUtil
{
    static readonly string NPC_NAME_PREFIX = "NPC_NAME_";

    /// <summary>
    /// A non-blank suffix becomes the localization key NPC_NAME_ plus suffix, so suffix "A1" reads
    /// key NPC_NAME_A1 and the name argument is ignored. Otherwise name comes back unchanged.
    /// </summary>
    public static string GetName(string name, string subfix)
    {
        if (subfix.IsNotBlank())
        {
            return (string)Local.Ins[NPC_NAME_PREFIX.Append(subfix)];
        }
        else
        {
            return name;
        }
    }
}
