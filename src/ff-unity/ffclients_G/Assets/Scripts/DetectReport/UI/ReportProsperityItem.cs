/*
 * Binds one prosperity row. The name and boom text follow the view data, a change handler drives
 * the boom bar from the Boom ratio, and the position observable is stored on both the city image's
 * and the icon's visual elements.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Event;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportProsperityItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText mineIcon;

    [SerializeField]
    private Image city;

    [SerializeField]
    private Text Name;

    [SerializeField]
    private Text prosperity;

    [SerializeField]
    private SpriteLerp boom;

    public void BindData(ReportProsperityItemViewData vd)
    {
        city.GetVisualElement().Data = vd.Position;
        mineIcon.GetVisualElement().Data = vd.Position;
        Name.BindText(vd.Name);
        prosperity.BindText(vd.BoomStr);
        vd.Boom.OnChanged.AddHandler((Handler<FF.Event.Observable.ObsVal<float>>)(v => boom.Lerp = v.Value));
        // ShowBoom picks the row layout. When it is true, the boom text, bar and city image show
        // and the icon hides; when it is false, only the icon shows beside the name.
        prosperity.gameObject.BindActive(vd.ShowBoom);
        boom.gameObject.BindActive(vd.ShowBoom);
        city.gameObject.BindActive(vd.ShowBoom);
        mineIcon.gameObject.BindUnActive(vd.ShowBoom);
        mineIcon.BindData(vd.IconName, true);
    }
}
