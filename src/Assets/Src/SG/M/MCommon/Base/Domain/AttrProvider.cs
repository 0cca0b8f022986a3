/*
 * Supplies attribute values per AttrType in base and final forms.
 */
namespace Assets.Src.SG.M.MCommon.Base.Domain
{
    public interface AttrProvider
    {
        int GetBaseAttr(AttrType type);

        int GetFinalAttr(AttrType type);
    }
}
