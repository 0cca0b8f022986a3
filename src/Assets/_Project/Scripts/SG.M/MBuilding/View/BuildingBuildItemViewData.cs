/*
 * Holds the observable state for one row of the build list: icon sprite name, display name and
 * time text as strings, plus the type model and building that the row refers to.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingBuildItemViewData : ViewData
    {
        /// <summary>
        /// Every field starts empty or at its default value, and BuildingMoreUpgradeVD fills them
        /// in for each row.
        /// </summary>
        protected override void Init()
        {
            IconName = this.NewVal(string.Empty);
            Name = this.NewVal(string.Empty);
            Time = this.NewVal(string.Empty);
            TypeModel = this.NewVal(default(BuildingTypeModel));
            Building = this.NewVal(default(Domain.Building));
        }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Time { get; private set; }

        public ObsVal<Domain.Building> Building { get; private set; }

        public ObsVal<BuildingTypeModel> TypeModel { get; private set; }
    }
}
