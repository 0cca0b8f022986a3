/*
 * Chooses one sprite from a list by a 0-to-1 lerp value and assigns it to an Image. It checks
 * every frame but reassigns only when the value differs from the last one applied.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;


internal class SpriteLerp : MonoBehaviour
{
    [SerializeField]
    private Image image;
    [SerializeField]
    private List<Sprite> sprites;
    [Range(0, 1), SerializeField]
    private float lerp;

    public float Lerp
    {
        // The setter clamps to 0..1; in the Inspector, the Range attribute limits the field.
        set { lerp = Mathf.Clamp(value, 0, 1); }
        get
        {
            return lerp;
        }
    }
    
    [SerializeField]
    private bool nativeSize = false;
    public bool NativeSize
    {
        set { nativeSize = value; }
        get { return nativeSize; }
    }

    private float mLastLerp = 0;

    void Start()
    {
        UpdateSprite();
    }

    void Update()
    {
        UpdateSprite();
    }

    void UpdateSprite()
    {
        if (sprites.IsBlank())
            return;
        if (mLastLerp != lerp)
        {
            mLastLerp = lerp;
            float last = sprites.Count - 1;
            // With 5 sprites, lerp 0.6 gives 2.4, so index 2. RoundToInt rounds halves to even, so
            // lerp 0.625 (2.5) also gives 2.
            int index = Mathf.RoundToInt(Mathf.Lerp(0, last, lerp));
            if (index < 0) index = 0;
            if (image.IsNull())
            {
                image = GetComponent<Image>();
            }
            image.sprite = sprites[index];
            if (nativeSize)
            {
                image.SetNativeSize();
            }
        }
    }

}
