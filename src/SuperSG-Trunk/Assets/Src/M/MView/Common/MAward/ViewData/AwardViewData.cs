/*
 * Holds one award's displayable fields as observables: item ID, item name from the award's model,
 * count, and the count as text. Update copies them from an Award, and NumStr is the plain decimal
 * form, so 1500 becomes "1500" with no digit grouping.
 */
using FF.Event.Observable;

using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;

using Assets.Src.SG.System;

using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MCommon.MAward {
    internal class AwardViewData : ViewData {
        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<long> Num { get; private set; }
        public ObsVal<string> NumStr { get; private set; }

        protected override void Init() {
            ItemID = this.NewVal<int>(0);
            Name = this.NewVal<string>(string.Empty);
            Num = this.NewVal<long>(0L);
            NumStr = this.NewVal<string>(string.Empty);
        }

        public void Update(Award award) {
            ItemID.Value = award.ItemID;
            Name.Value = award.Model.Name;
            Num.Value = award.Num;
            NumStr.Value = award.Num.ToString();
        }
    }
}
