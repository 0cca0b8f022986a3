/*
 * Marks a fighter model as an NPC fighter by reporting the NPC_FIGHTER item type; everything else
 * comes from FighterModel.
 */
using System;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MNpc;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MNpc.Domain
{
    [Serializable]
    [SLua.CustomLuaClass]
    public class NpcFighterModel : FighterModel
    {
        public override SGItemType ItemType { get { return SGItemType.NPC_FIGHTER; } }
    }
}
