/*
 * Declares one method, UpdatePayPlan, that takes a server PayPlanDTO.
 */
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MPayPlan.Domain
{
    public interface InnerPayPlan
    {
        void UpdatePayPlan(PayPlanDTO dto);
    }
}
