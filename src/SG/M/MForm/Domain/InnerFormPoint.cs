/*
 * Internal view of a form point with a single operation that opens it.
 */
namespace Assets.Src.SG.M.MForm.Domain
{
    public interface InnerFormPoint
    {
        void Open();
    }
}
