/*
 * Mission model with no fields of its own, marked with SLua's CustomLuaClass attribute for Lua
 * binding.
 */
using Assets.Src.SG.Server;
using System;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 任务模型。
    /// </summary>
    [Serializable]
    [SLua.CustomLuaClass]
    class PeriodMissionModel : MissionModel
    {
        public PeriodMissionModel()
        {
        }
    }
}
