/*
 * Drives the minimap inside the overseas view. While the component is enabled, a polling job runs
 * every 0.1 seconds. It places one mark at the player's own position and another at the centre of
 * the current area, and keeps the second mark inside the panel. BindData must supply the view data
 * and the overseas panel; the loop waits until the data is set. A click on the bare panel is
 * turned back into a world position and passed to OverseasPanel.Focus.
 */
using Assets.Src.SG.M.MWorld.View;
using FF.Unity;
using FF.Worker;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

class SmallMapPanel : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private RectTransform selfMark;

    [SerializeField]
    private RectTransform currMark;

    [SerializeField]
    private RectTransform markPanel;

    [SerializeField]
    private Text labelQun;

    [SerializeField]
    private Text labelWei;

    [SerializeField]
    private Text labelShu;

    [SerializeField]
    private Text labelWu;

    /// <summary>
    /// Each enable starts a new polling job, which OnDisable cancels, so at most one loop runs per
    /// component.
    /// </summary>
    void OnEnable()
    {
        mLoopJob = Loop().RunAsJob();
    }

    void OnDisable()
    {
        if(mLoopJob != null)
        {
            mLoopJob.Cancel();
            mLoopJob = null;
        }
    }

    private Job mLoopJob;

    /// <summary>
    /// Never ends on its own; it stops only when OnDisable cancels the job.
    /// </summary>
    System.Collections.Generic.IEnumerator<Yieldable> Loop()
    {
        while(true)
        {
            // Before BindData has run, the loop waits here instead of reading null data.
            if(mViewData == null)
            {
                yield return Jobs.Wait(() => mViewData != null);
            }
            var validArea   = mViewData.ValidArea.Value;
            var selfPos     = mViewData.SelfPos.Value;

            var currArea    = mViewData.CurrArea.Value;
            // The current mark targets the centre of the current area, not its corner.
            var currPos     = currArea.Position + currArea.Size / 2;

            float selfX, selfY;
            validArea.PosToNormalized(selfPos, out selfX, out selfY);
            // The area's vertical axis runs opposite to the panel's, so y is mirrored before
            // scaling: normalized 0.25 puts the mark at 0.75 of the panel height.
            selfY         = 1 - selfY;
            var panelSize = markPanel.rect.size;
            selfMark.MoveXTo(selfX * panelSize.x);
            selfMark.MoveYTo(selfY * panelSize.y);

            float currX, currY;
            validArea.PosToNormalized(currPos, out currX, out currY);
            float tarX      = currX * panelSize.x;
            float tarY      = (1 - currY) * panelSize.y;
            var   halfSize  = currMark.rect.size / 2;
            // The current mark is clamped so that all of it stays inside the panel. With a panel
            // 200 wide and a mark 40 wide, tarX is limited to 20..180. The self mark is not
            // clamped.
            tarX            = Mathf.Clamp(tarX, halfSize.x, panelSize.x - halfSize.x);
            tarY            = Mathf.Clamp(tarY, halfSize.y, panelSize.y - halfSize.y);
            currMark.MoveXTo(tarX);
            currMark.MoveYTo(tarY);

            yield return Jobs.WaitSecond(0.1f);
        }
    }

    private OverseasViewData mViewData;

    private OverseasPanel mOverseasPanel;

    public void BindData(OverseasPanel overseasPanel, OverseasViewData vd)
    {
        mViewData           = vd;
        mOverseasPanel      = overseasPanel;
        SetLebel(labelQun, vd, Assets.Src.SG.Server.Enum.Nation.QUN);
        SetLebel(labelWei, vd, Assets.Src.SG.Server.Enum.Nation.WEI);
        SetLebel(labelShu, vd, Assets.Src.SG.Server.Enum.Nation.SHU);
        SetLebel(labelWu, vd, Assets.Src.SG.Server.Enum.Nation.WU);
    }

    private void SetLebel(Text label, OverseasViewData vd, Assets.Src.SG.Server.Enum.Nation nation)
    {
        // The label shows the nation name followed directly by the legion name, with no separator.
        var hm          = vd.GetHomeland(nation).Value;
        label.text      = hm.NationName.Value + hm.LegionName.Value;
    }

    public void OnPointerClick(PointerEventData data)
    {
        var rectTransform   = data.pointerEnter.GetRectTrans();
        // Only clicks whose entered object is the panel itself count; clicks that land on a mark
        // or other child are ignored.
        if(rectTransform!=  markPanel)
        {
            return;
        }
        Vector2 point;
        UnityEngine.RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform,
                                                                            data.position,
                                                                            data.enterEventCamera,
                                                                            out point);
        point += rectTransform.rect.size / 2;  //转换为左下方式

        var rect            = markPanel.rect;
        // The rect origin is zeroed so that normalization measures from the panel's corner,
        // matching the shifted point.
        rect.position       = Vector2.zero;
        var normalizedPos   = rect.PointToNormalized(point);
        // The y flip here mirrors the flip used when placing marks, so a click on a mark's spot
        // maps back to the same world position.
        var newPos          = mViewData.ValidArea.Value.NormalizedToPos(normalizedPos.x, 1 - normalizedPos.y);
        mOverseasPanel.Focus(newPos);
    }
}
