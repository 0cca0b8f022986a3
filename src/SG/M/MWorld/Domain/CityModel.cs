/*
 * Static data for a city place. It reports item type CITY and always returns the fixed icon name
 * city_1.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.SG.Server.Enum;

    [global::System.Serializable]
    public class CityModel : PlaceModel
    {
        public override SGItemType ItemType
        {
            get { return SGItemType.CITY; }
        }

        public override string IconName
        {
            get { return "city_1"; }
        }
    }
}
