/*
 * A class with no fields and no behaviour beyond its default constructor.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    public class OverseasLayer
    {
        public OverseasLayer()
        {
        }
    }
}
