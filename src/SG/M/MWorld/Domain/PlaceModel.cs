/*
 * Abstract base for the serialized static data of map places. It adds nothing to BasicItemModel.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.Server.Enum;

    public abstract class PlaceModel : BasicItemModel
    {
        protected PlaceModel()
        {
        }
    }
}
