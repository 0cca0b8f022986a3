/*
 * Occupation record for a capital. It shows the legion name from the latest CapitalOccupyInfoDTO
 * and otherwise falls back to the model's HolderLegionName.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.M.MCommon.Report.Domain.Legion;
    using Assets.Src.SG.Server.DTO;

    public class CapitalOccupyInfo : BasicItem<CapitalModel>
    {
        private ReportLegionInfo LegionInfo;

        public CapitalOccupyInfo(CapitalModel model)
            : base(model)
        {
            LegionInfo = new ReportLegionInfo(null);
        }

        public void Update(CapitalOccupyInfoDTO dto)
        {
            LegionInfo.Update(dto.legionInfo);
        }

        public string LegionName
        {
            // Uses the model's HolderLegionName whenever the legion name from the DTO is blank.
            get { return LegionInfo.LegionName.IsNotBlank() ? LegionInfo.LegionName : Model.HolderLegionName; }
        }

        public override long ID
        {
            get { return ItemID; }
        }
    }
}
