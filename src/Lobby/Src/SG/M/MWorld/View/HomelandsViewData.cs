/*
 * Collects a view data entry for each homeland added and answers which homelands cover a map
 * position. AddHomeland builds and fills the entry before adding it, so observers of the list see
 * it complete.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MWorld.Domain;
    using FF.Common;
    using FF.Common.Stream;
    using FF.Event.Observable;

    internal class HomelandsViewData : Assets.Src.Core.Framework.ViewData
    {
        public HomelandsViewData()
        {
        }

        protected override void Init()
        {
            this.Homelands = this.NewList<HomelandViewData>();
        }

        public Stream<HomelandViewData> GetHomelands(Pos pos)
        {
            // The filter is applied to the current contents of the list. Overlapping areas can
            // return several homelands, and a position outside every area returns an empty stream.
            return this.Homelands.Stream<HomelandViewData>().Filter(i => i.Area.Value.Contains(pos));
        }

        public void AddHomeland(Homeland homeland)
        {
            HomelandViewData viewData = this.NewData<HomelandViewData>();
            viewData.Update(homeland);
            this.Homelands.Add(viewData);
        }

        public ObsList<HomelandViewData> Homelands { get; private set; }
    }
}
