/*
 * Static data for a quest. It computes the speed-up cost by running the formula text stored in
 * speedUpCostFx through LuaUtils.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using global::System.Collections.Generic;
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.Core.Common;
    using Assets.Src.SG.Server.Enum;
    using UnityEngine;

    [global::System.Serializable]
    public class QuestModel : BasicItemModel
    {
        [SerializeField] private string speedUpCostAlias;
        [SerializeField] private string speedUpCostFx;

        public override SGItemType ItemType
        {
            get { return SGItemType.QUEST; }
        }

        public string SpeedUpCostAlias
        {
            get { return speedUpCostAlias; }
        }

        public long CountSpeedUpCost(long time)
        {
            Dictionary<string, object> fxMap = new Dictionary<string, object>();
            // The formula reads the time under the name marchSpeedUpTime, so the stored formula
            // text must use that exact name.
            fxMap["marchSpeedUpTime"] = time;
            return LuaUtils.RunFxGetLong(speedUpCostFx, fxMap, true);
        }
    }
}
