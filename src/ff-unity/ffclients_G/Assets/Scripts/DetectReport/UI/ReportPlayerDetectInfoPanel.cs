/*
 * Binds the player-detect section. Visibility and texts follow the view data, and a change handler
 * copies the boom ratio into the bar's lerp value. The position observable is stored on the city
 * image's visual element.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Event;

internal class ReportPlayerDetectInfoPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text desc;

    [SerializeField]
    private Text prosperity;

    [SerializeField]
    private SpriteLerp boom;

    [SerializeField]
    private Image city;

    public void BindData(Assets.Src.SG.M.MCommon.Report.ReportPlayerDetectInfoViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        desc.BindText(vd.Desc);
        prosperity.BindText(vd.BoomStr);
        vd.Boom.OnChanged.AddHandler((Handler<FF.Event.Observable.ObsVal<float>>)(v => boom.Lerp = v.Value));
        city.GetVisualElement().Data = vd.Position;
    }
}
