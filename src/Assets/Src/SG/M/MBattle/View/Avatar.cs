/*
 * Hides or shows every SGImage under this object by setting each image's canvas renderer alpha to
 * 0 when Vanished is true and to 1 when it is false.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Event;
using FF.IOC;
using FF.Worker;

public class Avatar: MonoBehaviour
{
    SGImage[] mImages;
    bool mVanished;

    public bool Vanished
    {
        get
        {
            return mVanished;
        }
        set
        {
            // Assigning the current value again does nothing, so the loop only runs on a real
            // change.
            if (mVanished != value)
            {
                mVanished = value;
                float state = !mVanished ? 1f : 0f;
                if (mImages.IsNotBlank())
                {
                    for (int i = 0; i < mImages.Length; i++)
                    {
                        mImages[i].canvasRenderer.SetAlpha(state);
                    }
                }
            }
        }
    }

    private void Awake()
    {
        // Children are collected once here, so images added later are not faded.
        mImages = GetComponentsInChildren<SGImage>();
    }
}
