/*
 * Displays one campaign level marker on the map. BindData ties a level's view data to the marker's
 * visibility, position, icon, name, stars or HP bar, and award icons. It also registers a pop-in
 * scale animation that runs whenever the view data's ShowTween fires. While the component is
 * enabled, two looping jobs pulse the effect's scale and bob the arrow up and down; each loop
 * idles until its target is active in the hierarchy. OnDisable cancels both jobs, and the next
 * OnEnable starts new ones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FF.Unity.Visula;
using FF.Worker;
using DG.Tweening;

internal class CampaignLevelPanel : MonoBehaviour
{
    [SerializeField]
    private FFUISpriteAnime effect;
    /// <summary>
    /// The pop-in tween grows the marker from zero to iconExpandScale over iconExpandTime, then
    /// settles it to scale 1 over iconReduceTime. With the defaults that is 0 to 2 in 0.1 s, then 2
    /// to 1 in 0.5 s.
    /// </summary>
    [SerializeField]
    private float iconExpandScale = 2f;
    [SerializeField]
    private float iconExpandTime = 0.1f;
    [SerializeField]
    private float iconReduceTime = 0.5f;
    [SerializeField]
    private Image arrow;
    /// <summary>
    /// The arrow moves between these local Y positions: up to arrowEndY over expandTime, then back
    /// to arrowInitY over reduceTime.
    /// </summary>
    [SerializeField]
    private float arrowInitY;
    [SerializeField]
    private float arrowEndY = 100f;
    /// <summary>
    /// The effect pulses between initScale and maxScale. With the defaults it goes 0.9 to 1.1 in
    /// 0.15 s, then back to 0.9 in 0.25 s, so one cycle takes 0.4 s.
    /// </summary>
    [SerializeField]
    private float initScale = 0.9f;
    [SerializeField]
    private float maxScale = 1.1f;
    /// <summary>
    /// expandTime and reduceTime are shared by the arrow loop and the effect loop, so changing
    /// either one changes both animations.
    /// </summary>
    [SerializeField]
    private float expandTime = 0.15f;
    [SerializeField]
    private float reduceTime = 0.25f;
    public GameObject campaignPanel;
    public Image icon;
    public Text nameText;
    public StarListPanel starListPanel;
    public ProgressBarPanel hpBar;
    public GameObject awardPanel;
    public GameObject canAwardIcon;
    public GameObject awardedIcon;
    /// <summary>
    /// Cached as an int copy of the view data's ItemID when BindData runs, and exposed read-only
    /// through ItemID.
    /// </summary>
    private int mItemID;
    /// <summary>
    /// The two job handles are kept so OnDisable can cancel the loops started in OnEnable.
    /// </summary>
    private Job markTweenJob;
    private Job arrowTweenJob;

    public int ItemID
    {
        get
        {
            return (this.mItemID);
        }
    }

    public void BindData(Assets.Src.SG.M.MCampaignMap.Map.CampaignLevelViewData vd)
    {
        // The view data's ItemID is cast to int here, so ItemID reports this truncated value.
        this.mItemID = (int)vd.ItemID;
        DataBindingExtensions.BindActive(this.gameObject, vd.Opened);
        DataBindingExtensions.BindPosition(this.gameObject, vd.Pos, Space.Self);
        // campaignPanel and awardPanel are bound to opposite states of Passed, so a passed level
        // shows only its award panel.
        DataBindingExtensions.BindUnActive(this.campaignPanel, vd.Passed);
        DataBindingExtensions.BindActive(this.awardPanel, vd.Passed);
        DataBindingExtensions.BindSpriteName(this.icon, vd.IconName, false);
        DataBindingExtensions.BindText(this.nameText, vd.Name);
        this.starListPanel.BindData(vd.StarListVd);
        // Legion campaigns swap the star list for the HP bar: the same LegionCampaign flag hides
        // one and shows the other.
        DataBindingExtensions.BindUnActive(this.starListPanel.gameObject, vd.LegionCampaign);
        DataBindingExtensions.BindActive(this.hpBar.gameObject, vd.LegionCampaign);
        this.hpBar.BindData(vd.HpBar);
        DataBindingExtensions.BindActive(this.canAwardIcon, vd.CanAward);
        DataBindingExtensions.BindActive(this.awardedIcon, vd.GainedAward);
        // Attaching the view data to the visual element lets code that holds this GameObject's
        // element reach the level's data through Data.
        this.gameObject.GetVisualElement().Data = vd;

        //add tween
        vd.ShowTween.OnTrigger.AddHandler(() =>
        {
            //1. reset scale
            this.gameObject.GetRectTrans().localScale = Vector3.zero;
            //2. start scale tween
            this.gameObject.GetRectTrans().DOScale(new Vector3(this.iconExpandScale, this.iconExpandScale), this.iconExpandTime).OnComplete(() =>
            {
                // This second phase starts only after the expand tween completes, shrinking the
                // marker from iconExpandScale back to normal size.
                this.gameObject.GetRectTrans().DOScale(Vector3.one, this.iconReduceTime);
            });
        });
        //-start mark tween
        DataBindingExtensions.BindActive(this.effect, vd.ShowEffect);
        // The effect and the arrow both follow ShowEffect. The tween loops check
        // activeInHierarchy, so they start animating once this turns them on.
        DataBindingExtensions.BindActive(this.arrow, vd.ShowEffect);
    }

    private void OnEnable()
    {
        // The loops are started on every enable. Their handles are replaced here and released
        // again in OnDisable.
        this.markTweenJob = CommonExtensions.RunAsJob(this.ShowMarkTween());
        this.arrowTweenJob = CommonExtensions.RunAsJob(this.ShowArrowTween());
    }

    private IEnumerator<Yieldable> ShowArrowTween()
    {
        while (true)
        {
            if (this.arrow.gameObject.activeInHierarchy)
            {
                // A zero-duration move snaps the arrow to its start height, so every cycle begins
                // at arrowInitY even after an interrupted tween.
                this.arrow.transform.DOLocalMoveY(this.arrowInitY, 0f);

                yield return this.arrow.transform.DOLocalMoveY(this.arrowEndY, this.expandTime).Wait();

                yield return this.arrow.transform.DOLocalMoveY(this.arrowInitY, this.reduceTime).Wait();
            }
            // After a cycle, or while the arrow is hidden, the loop waits on the arrow being
            // active in the hierarchy before checking again.
            yield return Jobs.Wait(() => { return (this.arrow.gameObject.activeInHierarchy); });
        }
    }

    private IEnumerator<Yieldable> ShowMarkTween()
    {
        while (true)
        {
            if (this.effect.gameObject.activeInHierarchy)
            {
                // A zero-duration scale snaps the effect to initScale, so each pulse starts from
                // the same size.
                this.effect.transform.DOScale(new Vector3(this.initScale, this.initScale), 0);

                yield return this.effect.transform.DOScale(new Vector3(this.maxScale, this.maxScale), this.expandTime).Wait();

                yield return this.effect.transform.DOScale(new Vector3(this.initScale, this.initScale), this.reduceTime).Wait();
            }
            yield return Jobs.Wait(() => { return (this.effect.gameObject.activeInHierarchy); });
        }
    }

    private void OnDisable()
    {
        // The null checks let OnDisable run even when a job was never started. Clearing the fields
        // leaves OnEnable to create fresh jobs.
        if (this.markTweenJob.IsNotNull())
        {
            this.markTweenJob.Cancel();
            this.markTweenJob = null;
        }
        if (this.arrowTweenJob.IsNotNull())
        {
            this.arrowTweenJob.Cancel();
            this.arrowTweenJob = null;
        }
    }
}
