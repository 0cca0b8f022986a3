/*
 * Fills a result panel: the list gets one row per DemandResultViewData, each bound through
 * UpdateResult, and the header labels receive fixed localized titles.
 */
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

class ActionResultPanel : MonoBehaviour
{
    [SerializeField]
    ListPanel listPanel;


    [SerializeField]
    Text desc;
    [SerializeField]
    Text typeTip;
    [SerializeField]
    Text needTip;
    [SerializeField]
    Text hasTip;

    public void BindData(ActionResultViewData vd)
    {
        listPanel.BindData<DemandResultViewData>(vd.List, UpdateResult);

        // desc and the three title labels are optional; any left unassigned is skipped.
        if (desc.IsNotNull())
        {
            desc.BindText(vd.Desc);
        }

        if (typeTip.IsNotNull())
        {
            typeTip.text = "ACTION_RESULT_TITLE_TYPE_TIP".GetLan();
        }

        if (needTip.IsNotNull())
        {
            needTip.text = "ACTION_RESULT_TITLE_NEED_TIP".GetLan();
        }

        if (hasTip.IsNotNull())
        {
            hasTip.text = "ACTION_RESULT_TITLE_HAS_TIP".GetLan();
        }
    }

    /// <summary>
    /// Each row object must carry a DemandResultPanel.
    /// </summary>
    private void UpdateResult(GameObject obj, object vd)
    {
        obj.GetComponent<DemandResultPanel>().BindData((DemandResultViewData)vd);
    }
}
