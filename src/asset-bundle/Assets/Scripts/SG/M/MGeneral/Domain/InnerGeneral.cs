/*
 * Declares two Update overloads: one takes a full GeneralDTO and the other a GeneralAlterDTO.
 */
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MGeneral.Domain
{
    public interface InnerGeneral
    {
        void Update(GeneralDTO dto);

        void Update(GeneralAlterDTO dto);
    }
}
