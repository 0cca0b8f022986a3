/*
 * Converts formation data between its view, domain and server forms. ViewDataToInfo turns the
 * on-screen slots into a FormInfo holding only the occupied ones. FormInfoToDTO and FormToDTO each
 * build an EmbattledDTO listing fighter id, count and index for each placed fighter.
 */
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MForm
{



    static class FormUtils
    {
        public static FormInfo ViewDataToInfo(this FormViewData vd)
        {
            var infos = new List<Assets.Src.SG.M.MForm.Domain.FormFighterInfo>();
            // Walks every FormIndex value, so vd.GetPoint is asked for each index the enum
            // defines.
            foreach (FormIndex index in global::System.Enum.GetValues(typeof(FormIndex)))
            {
                FormPointViewData point = vd.GetPoint(index);
                if (point.HasFighter)
                {
                    // The position recorded is PosIndex, not FighterIndex.
                    infos.Add(new Assets.Src.SG.M.MForm.Domain.FormFighterInfo(point.FighterItemID, (int)point.Number, point.PosIndex));
                }
            }
            return new Assets.Src.SG.M.MForm.Domain.FormInfo(vd.ItemID, infos, vd.MaxTroopsNum, vd.TotalMaxTroopsNum);
        }

        public static EmbattledDTO FormInfoToDTO(FormInfo info)
        {
            var dto = new EmbattledDTO();
            dto.indexes = new List<FormIndexDTO>();
            // Entries keep the order of info.FighterInfos.
            info.FighterInfos.Stream().ForEach(i =>
            {
                var indexDTO = new FormIndexDTO();
                indexDTO.fighter = i.ItemID;
                indexDTO.number = i.Number;
                indexDTO.index = i.IndexValue;
                dto.indexes.Add(indexDTO);
            });
            return dto;
        }

        public static EmbattledDTO FormToDTO(Assets.Src.SG.M.MForm.Domain.Form form)
        {
            var dto = new EmbattledDTO();
            dto.indexes = new List<FormIndexDTO>();
            // Fighters are emitted in FormIndex order, and each count is read for this form's
            // type.
            CommonExtensions.GetValues<FormIndex>().Stream().
                Filter(index => form.HasFighter(index)).
                Map(index => form.GetFighter(index)).
                ForEach(fighter =>
                {
                    var indexDTO = new FormIndexDTO();
                    indexDTO.fighter = fighter.ItemID;
                    indexDTO.number = (int)fighter.GetNumber(form.FormType);
                    indexDTO.index = (int)fighter.Index;
                    dto.indexes.Add(indexDTO);
                });
            return dto;
        }
    }
}
