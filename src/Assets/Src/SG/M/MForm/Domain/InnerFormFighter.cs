/*
 * Interface whose methods update a formation fighter's count, star level and formation index.
 */
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MForm.Domain
{
    public interface InnerFormFighter
    {
        void UpdateNum(int num);

        void UpdateStar(int star);

        void UpdateIndex(FormIndex index);
    }
}
