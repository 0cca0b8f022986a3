/*
 * Assistant dialog panel for the guide: BindData fills the icon and texts from view data, and
 * while enabled a job loops a tween that bobs the next-page marker between endY and initY.
 */
using Assets.Src.SG.M.MGuide.View;
using DG.Tweening;
using FF.Event.Observable;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class GuideAssistantPanel : MonoBehaviour
{
    public Image peopleIcon;
    public Text wordText;

    public GameObject funcPanel;
    public Image funcIcon;
    public Text funcText;

    public List<Sprite> peopleSpriteList;
    public List<Sprite> funcIconSpriteList;
    [SerializeField]
    private Image nextIcon;

    [SerializeField]
    private float downTime = 0.2f;
    [SerializeField]
    private float upTime = 0.2f;
    [SerializeField]
    private float initY;
    [SerializeField]
    private float endY;

    private Job tweenJob;

    public void BindData(GuideAssistantViewData viewData)
    {
        // Picks the first sprite whose name equals FuncIconName.
        funcIcon.sprite = funcIconSpriteList.Stream().Filter(sprite => sprite.name == (string)viewData.FuncIconName).GetFirst().Value;

        wordText.BindText(viewData.WordInfo);
        funcText.BindText(viewData.FuncDesc);

        // wordText uses BindUnActive and funcPanel uses BindActive on the same FuncOpen value, so
        // the two are toggled in opposite directions.
        wordText.gameObject.BindUnActive(viewData.FuncOpen);
        funcPanel.BindActive(viewData.FuncOpen);
    }

    private void OnEnable()
    {
        tweenJob = this.ShowMarkTween().RunAsJob();
    }

    private IEnumerator<Yieldable> ShowMarkTween()
    {
        // Runs until OnDisable cancels the job; each cycle moves the marker down over downTime,
        // then back up over upTime.
        while (true)
        {
            yield return nextIcon.transform.DOLocalMoveY(this.endY, this.downTime).Wait();
            yield return nextIcon.transform.DOLocalMoveY(this.initY, this.upTime).Wait();
        }
    }

    private void OnDisable()
    {
        if (tweenJob.IsNotNull())
        {
            tweenJob.Cancel();
            tweenJob = null;
        }

    }
}
