/*
 * Row data for one tech in the academe list; Update unpacks the tech's model, level and CD and
 * passes them, with the task, action result and showFree, to the base row update.
 */
using Assets.Src.SG.M.MAcademe.Domain;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MProduction.Domain;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MAcademe.View
{
    class AcademeTechnologyViewData:UpgradeItemViewData
    {
        public void Update(AcademeTechnology tech, ProduceTask task, ActionResult actionResult,string buildingName, bool showFree)
        {
            Update(tech.Model, task, actionResult, tech.Level, tech.CD, showFree);
        }
    }
}
