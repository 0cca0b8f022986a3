/*
 * Serialized static data for a mine: image name and image scale, with item type MINE. Unlike
 * CapitalModel, imageScale has no default, so it is 0 when the data leaves it unset.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using UnityEngine;
    using Assets.Src.SG.Server.Enum;

    [global::System.Serializable]
    public class MineModel : PlaceModel
    {
        [SerializeField]
        private string imageName;

        [SerializeField]
        private float imageScale;

        public string ImageName
        {
            get { return imageName; }
        }

        public float ImageScale
        {
            get { return imageScale; }
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.MINE; }
        }
    }
}
