/*
 * Holds the display state for one homeland: its nation, the nation's two names, its map area and
 * its legion. Update copies these from a homeland. Stateless homelands get empty nation names. A
 * blank legion name falls back to the capital model's holder legion name.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.Server.Enum;
    using FF.Common;
    using FF.Event.Observable;

    internal class HomelandViewData : Assets.Src.Core.Framework.ViewData
    {
        public HomelandViewData()
        {
        }

        protected override void Init()
        {
            // FAIRIES is only the initial placeholder until Update copies the homeland's real
            // nation.
            this.Nation = this.NewVal<Nation>(Assets.Src.SG.Server.Enum.Nation.FAIRIES);
            this.NationName_C = this.NewVal<string>(string.Empty);
            this.NationName = this.NewVal<string>(string.Empty);
            this.Area = this.NewVal<Area>(new Area());
            this.LegionID = this.NewVal<long>(0L);
            this.LegionName = this.NewVal<string>(string.Empty);
        }

        public void Update(Homeland homeland)
        {
            this.Nation.Value = homeland.Nation;
            // Nation names come from the homeland's capital model, except for STATELESS, which has
            // no capital names and shows empty text.
            if (homeland.Nation != Assets.Src.SG.Server.Enum.Nation.STATELESS)
            {
                this.NationName_C.Value = homeland.CapitalModel.NationNameC;
                this.NationName.Value = homeland.CapitalModel.NationName;
            }
            else
            {
                this.NationName_C.Value = string.Empty;
                this.NationName.Value = string.Empty;
            }
            this.Area.Value = homeland.Area;
            this.LegionID.Value = homeland.LegionID;
            // If the homeland has no legion name of its own, the capital model's default holder
            // legion name is shown. This branch reads CapitalModel even for stateless homelands.
            if (homeland.LegionName.IsNotBlank())
            {
                this.LegionName.Value = homeland.LegionName;
            }
            else
            {
                this.LegionName.Value = homeland.CapitalModel.HolderLegionName;
            }
        }

        public ObsVal<Nation> Nation { get; private set; }

        public ObsVal<string> NationName_C { get; private set; }

        public ObsVal<string> NationName { get; private set; }

        public ObsVal<Area> Area { get; private set; }

        public ObsVal<long> LegionID { get; private set; }

        public ObsVal<string> LegionName { get; private set; }
    }
}
