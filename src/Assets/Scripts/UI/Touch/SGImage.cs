/*
 * An Image whose native size comes from the override sprite, including its pivot. With animeMode
 * on, every SetAllDirty applies the same sizing, so sprite swaps keep their size and pivot.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MSkill.Domain;


public class SGImage : Image
{
    [SerializeField]
    private bool animeMode = false;
    public Sprite testSprite { get; set; }

    public override void SetNativeSize() {

        if (overrideSprite != null)
        {
            UpdateSize();
            UpdatePivot();
            base.SetAllDirty();
        }
    }

    public override void SetAllDirty() {
        if (animeMode && overrideSprite != null)
        {
            UpdateSize();
            UpdatePivot();
        }
        base.SetAllDirty();
    }

    private void UpdateSize () {
        Rect size = overrideSprite.rect;
        float w = size.width / pixelsPerUnit;
        float h = size.height / pixelsPerUnit;
        // Collapsing the anchors makes sizeDelta the real size. For example, a 200x100 sprite at 1
        // pixel per unit gives a 200x100 rect.
        rectTransform.anchorMax = rectTransform.anchorMin;
        rectTransform.sizeDelta = new Vector2(w, h);
    }

    private void UpdatePivot () {
        Vector2 pivot = overrideSprite.pivot;
        Rect rect = overrideSprite.rect;
        // The sprite pivot is in pixels, and dividing by the rect normalizes it: a pivot of
        // (50,25) on a 200x100 sprite becomes (0.25,0.25).
        float x = pivot.x / rect.width;
        float y = pivot.y / rect.height;
        rectTransform.pivot = new Vector2(x, y);
    }
}
