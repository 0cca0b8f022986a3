/*
 * An unnamed decorative map place that shows one of seven ornamental images. The image is chosen
 * by an index or picked pseudo-randomly within a range.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using global::System;
    using FF.Common;
    using UnityEngine;

    public class OrnamentalPlace : Place
    {
        private static readonly String[] IMAGE_NAMES = 
        { 
            "ornamental_0",
            "ornamental_1",
            "ornamental_2",
            "ornamental_3",
            "ornamental_4",
            "ornamental_5",
            "ornamental_6",
        };

        private int mImageIndex;

        private OrnamentalPlace(Pos pos)
            : base(pos, String.Empty)
        {
        }

        public static OrnamentalPlace Create(Pos pos, int index)
        {
            OrnamentalPlace place = new OrnamentalPlace(pos);
            // Clamps the index to 0 through 6, so out-of-range input picks the first or last
            // image.
            place.mImageIndex = Mathf.Clamp(index, 0, IMAGE_NAMES.Length - 1);
            return place;
        }

        public static OrnamentalPlace Create(Pos pos, int minIndex, int maxIndex)
        {
            minIndex = Mathf.Clamp(minIndex, 0, IMAGE_NAMES.Length - 1);
            // maxIndex is an exclusive bound for Random.Next, so it is clamped to 1 through 7
            // rather than 0 through 6.
            maxIndex = Mathf.Clamp(maxIndex, 1, IMAGE_NAMES.Length);
            // Seeding with Col + Row gives the same choice for the same position, and for any
            // position with the same sum. For example, range 2 to 5 yields 2, 3 or 4. If the
            // clamped minIndex is greater than maxIndex, Next throws ArgumentOutOfRangeException.
            Int32 index = new global::System.Random(pos.Col + pos.Row).Next(minIndex, maxIndex);
            return Create(pos, index);
        }

        public string ImageName
        {
            get { return IMAGE_NAMES[mImageIndex]; }
        }

        public override PlaceType Type
        {
            get { return PlaceType.ORNAMENTAL; }
        }

    }
}
