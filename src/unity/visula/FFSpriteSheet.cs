/*
 * Holds a serialized array of sprites and hands them out by index, checking bounds.
 */
using UnityEngine;

namespace FF.Unity.Visula
{
    public class FFSpriteSheet : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] sprites;

        public int SpriteCount
        {
            get
            {
                // When the array is missing it counts as zero sprites, so every index fails in
                // GetByIndex.
                if (sprites.IsNull())
                {
                    return 0;
                }
                else
                {
                    return sprites.Length;
                }
            }
        }

        public bool GetByIndex(int index , out Sprite sprite)
        {
            // An index out of range gives a null sprite and false instead of throwing.
            if(index < 0 || index >= SpriteCount)
            {
                sprite = null;
                return false;
            }
            else
            {
                sprite = sprites[index];
                return true;
            }
        }
    }
}
