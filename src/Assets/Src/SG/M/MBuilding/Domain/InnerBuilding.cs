/*
 * Building contract extending Item with setters for its type model, build CD, level, state and
 * shown info text.
 */
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MBuilding.Domain
{
    public interface InnerBuilding : Item
    {
        void SetTypeModel(BuildingTypeModel typeModel);
        void SetBuildCD(long buildCD);
        void ChangeLevel(int newLevel);
        void ChangeState(BuildingState newState);
        void SetShowInfo(string info);
    }
}
