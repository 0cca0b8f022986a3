/*
 * Popup panel that lists the hang-up runs and plays a countdown before each one. BindData
 * subscribes to the view data's StartCountDown, StopCountDown and ScrollTo signals. StartCountDown
 * runs the CountDown coroutine as a job that shows one sprite per second and then sets
 * CountDownFinish, which lets the presenter's loop go on. OnDispose cancels the job and removes
 * the three handlers.
 */
using System.Collections.Generic;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCampaignMap.HangUp;

class CampaignHangUpPanel : MonoBehaviour
{
    public UnityEngine.UI.Text title;
    public ListPanel detailList;
    public UnityEngine.UI.Text diamondText;
    public UnityEngine.UI.Text btnText;
    [SerializeField]
    UnityEngine.UI.Image countDownImage;
    [SerializeField]
    List<Sprite> countDownSpriteList;
    /// <summary>
    /// Number of frames still to show, counted down from the sprite list length.
    /// </summary>
    int count;

    CampaignHangUpViewData VD;

    FF.Worker.Job countDownJob;

    public void BindData(CampaignHangUpViewData vd)
    {
        VD = vd;
        title.BindText(vd.Title);
        diamondText.BindText(vd.GoldDesc);
        btnText.text = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_STOP_BTN_TEXT");
        detailList.BindData(vd.DetailList.DataList, (obj, detailVD) => obj.GetComponent<CampaignHangUpItem>().BindData(detailVD));
        vd.StartCountDown.OnTrigger.AddHandler(StartCountDown);
        vd.StopCountDown.OnTrigger.AddHandler(StopCountDown);
        vd.ScrollTo.OnTrigger.AddHandler(ScrollTo);
    }

    void StartCountDown()
    {
        // Cancels any running countdown first, so a repeated trigger restarts the animation
        // instead of running two jobs on the same image.
        StopCountDown();
        countDownJob = CountDown().RunAsJob();
    }

    void StopCountDown()
    {
        if (countDownJob.IsNotNull())
        {
            countDownJob.Cancel();
            countDownJob = null;
        }
        countDownImage.gameObject.SetActive(false);
    }

    IEnumerator<Yieldable> CountDown()
    {
        // Sprites play from the last index to the first. With three sprites it shows index 2, then
        // 1, then 0, one second each, three seconds in all.
        count = countDownSpriteList.Count;

        while (count > 0)
        {
            if (countDownImage.IsNotNull())
            {
                countDownImage.sprite = countDownSpriteList[count - 1];
                countDownImage.gameObject.SetActive(true);
            }
            --count;
            yield return FF.Worker.Jobs.WaitSecond(1);
        }
        countDownImage.gameObject.SetActive(false);
        // Setting this releases the presenter's wait on CountDownFinish.
        VD.CountDownFinish.Value = true;
    }

    void ScrollTo(FF.Event.Observable.ObsSignal<float> source, float value)
    {
        detailList.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().verticalScrollbar.value = value;
    }

    void OnDispose()
    {
        StopCountDown();
        if (VD.IsNotNull())
        {
            VD.StartCountDown.OnTrigger.RemoveHandler(StartCountDown);
            VD.StopCountDown.OnTrigger.RemoveHandler(StopCountDown);
            VD.ScrollTo.OnTrigger.RemoveHandler(ScrollTo);
        }
    }
}
