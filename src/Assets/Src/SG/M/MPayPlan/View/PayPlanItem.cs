/*
 * Fills one pay-plan row from a PayPlanItemViewData: the icon, the button texts, which of its
 * three buttons are shown, the plan name, the recommend and extra-description sprites and the give
 * image. It also stores the view data on the pay and reward buttons' visual elements, so a click
 * handler can recover the row it came from. The row listens to the data's ShowTween signal, and
 * that signal starts or stops a looping scale pulse on extraImg. The running pulse is held in
 * mSequence, and it is killed when the signal fires false or the object is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MPayPlan.View;
using FF.Event.Observable;
using Assets.Src.SG.System.Visual;
using DG.Tweening;

internal class PayPlanItem:MonoBehaviour
{
    [SerializeField]
    Image icon;
    [SerializeField]
    Button payPlanBtn;
    [SerializeField]
    Text payPlanBtnText;
    [SerializeField]
    Button rewardBtn;
    [SerializeField]
    Text rewardBtnText;
    [SerializeField]
    Button hasRewardBtn;
    [SerializeField]
    Text hasRewardBtnText;
    [SerializeField]
    Text payPlanName;
    [SerializeField]
    SpriteText recommendImg;
    [SerializeField]
    SpriteText extraDescImg;
    [SerializeField]
    Image extraImg;
    [SerializeField]
    GameObject extraDescCon;
    [SerializeField]
    Text extraDesc;
    [SerializeField]
    GameObject giveImg;

    /// <summary>
    /// Looping sequence that pulses extraImg, or null when no pulse is running. CancelTween kills
    /// it and clears it.
    /// </summary>
    Sequence mSequence;

    public void BindData(PayPlanItemViewData vd)
    {
        icon.BindSpriteName(vd.IconName,false);
        payPlanBtnText.BindText(vd.PayPlanBtnText);
        rewardBtnText.BindText(vd.RewardBtnText);
        hasRewardBtnText.BindText(vd.HasRewardBtnText);
        payPlanBtn.BindActive(vd.ShowPayPlanBtn);
        rewardBtn.BindActive(vd.ShowRewardBtn);
        hasRewardBtn.BindActive(vd.ShowHasRewardedBtn);
        payPlanName.BindText(vd.PayPlanName);
        recommendImg.BindData(vd.RecommendImgName,true);
        recommendImg.gameObject.BindActive(vd.ShowRecommendImg);
        extraDescImg.BindData(vd.ExtraDescImgName,true);
        extraDescImg.gameObject.BindActive(vd.ShowExtraDescImg);
        extraDescCon.BindActive(vd.ShowExtraDesc);
        extraDesc.BindText(vd.ExtraDesc);
        // PayPlanView's click handlers read this back with GetData<PayPlanItemViewData>() to take
        // the clicked row's ItemID.
        payPlanBtn.GetVisualElement().Data = vd;
        rewardBtn.GetVisualElement().Data = vd;
        // On a true trigger the pulse starts, and on a false trigger it is cancelled and the image
        // goes back to unit scale.
        vd.ShowTween.OnTrigger.AddHandler((source, show) =>
        {
            if (show)
            {
                ShowFirstPayPlanTween();
            }
            else 
            {
                CancelTween();
            }
        });
        giveImg.BindActive(vd.ShowGiveImg);
    }

    void OnDisable()
    {
        // Disabling the row stops the looping pulse, so it does not keep running while the row is
        // hidden.
        CancelTween();
    }

    void CancelTween()
    {
        if (mSequence.IsNotNull())
        {
            // Kill(false) stops the sequence where it is, without completing it. The scale is then
            // set back to 1 below, which undoes a pulse stopped halfway.
            mSequence.Kill(false);
            mSequence = null;
        }
        if (extraImg.IsNotNull())
        {
            extraImg.GetRectTrans().localScale = new Vector3(1, 1, 1);
        }
    }

    void ShowFirstPayPlanTween()
    {
        if (extraImg.IsNotNull())
        {
            mSequence = DOTween.Sequence();
            // One cycle grows the image to 1.2 in 0.3 s and shrinks it back to 1.0 in 0.3 s, so it
            // lasts 0.6 s. SetLoops(-1) repeats it without end.
            mSequence.Append(extraImg.GetRectTrans().DOScale(new Vector3(1.2f, 1.2f), 0.3f));
            mSequence.Append(extraImg.GetRectTrans().DOScale(new Vector3(1.0f, 1.0f), 0.3f));
            mSequence.SetLoops(-1);
            mSequence.Play();
        }
    }
}
