/*
 * Interface for updating a troop thumbnail from a server DTO and for adding formation fighters to
 * it.
 */
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MForm.Domain
{
    public interface InnerTroopThumb
    {
        void Update(TroopsThumbDTO dto);

        void AddFormFighter(FormFighter fighter);
    }
}
