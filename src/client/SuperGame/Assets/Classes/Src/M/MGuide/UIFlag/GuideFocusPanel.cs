/*
 * Guide highlight overlay: BindData sizes a circle to the view data's width and height, places a
 * description box, and turns and offsets an arrow by the Pos index, while Update keeps the
 * container over the centre of the target RectTransform each frame. Enabling starts an endless
 * arrow bobbing tween, which disabling kills.
 */
using FF.Event.Observable;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Src.SG.M.MGuide.View;

internal class GuideFocusPanel : MonoBehaviour
{

    [SerializeField]
    private RectTransform container;

    [SerializeField]
    private RectTransform circleIcon;

    [SerializeField]
    private RectTransform arrow;

    [SerializeField]
    private RectTransform arrowIcon;

    [SerializeField]
    private RectTransform descPanel;

    [SerializeField]
    private Text descText;
    [SerializeField]
    private float arrowMoveExtent;
    [SerializeField]
    private float arrowMoveDuration;

    private Tween mTween;

    /// <summary>
    /// Arrow z rotations indexed by Pos, from 0 to 7.
    /// </summary>
    private List<int> rotationZs;
    public GuideFocusPanel()
    {
        // These defaults are set in the constructor; values saved in the inspector replace them
        // when Unity deserializes the component.
        arrowMoveExtent = 30;
        arrowMoveDuration = 0.6f;
        rotationZs = new List<int>
        {
            90,45,0,-45,-90,-135,180,135
        };
    }

    private GuideFocusViewData viewData;

    void Update()
    {
        if (viewData.IsNotNull() && viewData.RectTrans.Value)
        {
            RectTransform targetTransform = viewData.RectTrans.Value;
            float width = targetTransform.rect.width;
            float height = targetTransform.rect.height;

            // Distance from the pivot to the rect centre: width 100 with pivot.x 0 gives -50, so
            // the container moves 50 right onto the centre.
            float xOffset = width * targetTransform.pivot.x - width * 0.5f;
            float yOffset = height * targetTransform.pivot.y - height * 0.5f;

            container.position = viewData.RectTrans.Value.position;
            container.anchoredPosition -= new Vector2(xOffset, yOffset);
        }
    }

    public void BindData(GuideFocusViewData viewData)
    {
        this.viewData = viewData;
        descText.text = viewData.Desc.Value;

        RectTransform descRect = descPanel.GetRectTrans();
        descRect.anchoredPosition = viewData.DescPosition.Value;

        //now widthHeight
        RectTransform iconRect = circleIcon;
        Vector2 sizeDelta = iconRect.sizeDelta;
        sizeDelta.x = viewData.Width.Value;
        sizeDelta.y = viewData.Height.Value;
        iconRect.sizeDelta = sizeDelta;

        //调整arrow
        int position = (int)viewData.Pos.Value;

        RectTransform arrowRect = arrow;
        arrowRect.localEulerAngles = new Vector3
        {
            x = arrowRect.localEulerAngles.x,
            y = arrowRect.localEulerAngles.y,
            z = rotationZs[position]
        };

        Vector3 arrowLocalPosition = arrowRect.localPosition;
        // Indices 5 to 7 put the arrow below the circle and the rest put it above; with height 100
        // it sits at y -125 or 125.
        if (position > 4)
        {
            arrowLocalPosition.y = -(sizeDelta.y / 2 + 75);
        }
        else
        {
            arrowLocalPosition.y = sizeDelta.y / 2 + 75;
        }
        arrowRect.localPosition = arrowLocalPosition;
    }

    private void OnEnable()
    {
        arrowIcon.MoveYTo(-arrowMoveExtent / 2);

        // Starts at -extent/2, swings to +extent/2 and back, each leg taking half the duration;
        // with the defaults that is ±15 every 0.3 s, looping forever.
        mTween = DOTween.Sequence()
            .Append(arrowIcon.DOAnchorPosY(arrowMoveExtent / 2, arrowMoveDuration / 2))
            .Append(arrowIcon.DOAnchorPosY(-arrowMoveExtent / 2, arrowMoveDuration / 2))
            .SetLoops(-1);
    }

    private void OnDisable()
    {
        mTween.Kill();
        mTween = null;
    }
}
