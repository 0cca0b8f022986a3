/*
 * Plays a startup splash sequence: each numbered texture found under Resources is shown on one
 * RawImage for two real-time seconds, then the image fades and is destroyed.
 */
using DG.Tweening;
using FF.Common;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashShower : MonoBehaviour
{
    [SerializeField]
    RawImage image;

    void Awake()
    {
        this.StartCoroutine(this.DoShow());
    }

    IEnumerator DoShow()
    {
        for (var i = 0; i < 5; i++)
        {
            // Indices run 0 to 4, and the first missing index ends the sequence, so a gap at
            // SplashImage_2 also hides 3 and 4.
            var texture = Resources.Load<Texture2D>("SplashImage_" + i) as Texture2D;
            if (texture.IsNotNull())
            {
                this.image.texture = texture;
                this.image.SetActive(true);
                yield return new WaitForSecondsRealtime(2);
            }
            else
            {
                break;
            }
        }

        // The fade runs only if the image is visible; otherwise it is destroyed at once.
        if (this.image.gameObject.activeInHierarchy)
        {
            this.image.DOColor(new Color(0.5f, 0.5f, 0.5f, 0.1f), 0.4f).OnComplete(() =>
            {
                Destroy(this.image.gameObject);
            });
        }
        else
        {
            Destroy(this.image.gameObject);
        }
    }
}
