using FF.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One arrow strip. TravelRouteVisual clones it, sets a width on its layout element and adds its
/// image to the shared sprite animation.
/// </summary>
public class TravelRouteArrows : MonoBehaviour
{
    [SerializeField]
    private Image image;

    [SerializeField]
    private LayoutElement layoutElement;

    [SerializeField]
    private RectTransform viewPort;

    private static RectTransform canvasRect;

    private bool mImageShowed;

    private RectTransform mImageRect;

    public Image Image
    {
        get { return image; }
    }

    public LayoutElement LayoutElement
    {
        get { return layoutElement; }
    }
}
