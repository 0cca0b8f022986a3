/*
 * Holds the display state for one car entry in the car selection grid. Init creates three
 * observable values, starting unselected, hidden and empty. Update then sets the entry's item ID
 * and builds its text from a car model and that car's awards.
 */
namespace Assets.Src.SG.M.MEscort.View.SelectCar
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.M.MEscort.Domain;
    using Assets.Src.SG.Server.Enum;
    using FF.Event.Observable;
    using global::System;
    using global::System.Collections.Generic;

    internal class EscortSelectCarItemViewData : ItemGridViewData
    {
        protected override void Init()
        {
            base.Init();
            this.Selected = base.NewVal<bool>(false);
            this.ShowTopQualityBtn = base.NewVal<bool>(false);
            this.Desc = base.NewVal<string>(string.Empty);
        }

        public void Update(EscortCarModel model, IList<Award> awardList)
        {
            base.SetItemID(model.ItemID);
            // Desc has three parts: the car name tinted with its quality colour, the green
            // duration in d/h/m/s units, and one yellow line per award giving the amount followed
            // by the award name.
            this.Desc.Value = model.Name.FormatColor(Qualitys.GetColor(model.Quality)).AppendLine().Append(CommonExtensions.FormatTimeSpan(model.TimeDuration, false, "d", "h", "m", "s").FormatGreen()).AppendLine().Append(awardList.Stream<Award>().Map<string>(i => i.Num.Format_resource().Append(i.Model.Name)).ToList<string>().ToString<string>("\n").FormatColor(UnityEngine.Color.yellow));
        }

        public ObsVal<string> Desc { get; private set; }

        public ObsVal<bool> Selected { get; private set; }

        public ObsVal<bool> ShowTopQualityBtn { get; private set; }
    }
}
