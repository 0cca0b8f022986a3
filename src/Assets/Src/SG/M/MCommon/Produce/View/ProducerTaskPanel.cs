/*
 * Shows the producer task list in a scroll view; UpdateData binds each row object, which must
 * carry a ProducerTaskItem, to its task data.
 */
using Assets.Src.SG.M.MBarracks.View;
using Assets.Src.SG.M.MCommon.Produce.View;
using FF.Event.Observable;
using UnityEngine;

class ProducerTaskPanel : MonoBehaviour
{
    public ScrollViewPanel scrollViewPanel;

    public void BindData(ProducerViewData data)
    {
        scrollViewPanel.BindData(data.ProducerTaskList.DataList, UpdateData);
    }

    private void UpdateData(GameObject obj, ProducerTaskViewData vd) {
        obj.GetComponent<ProducerTaskItem>().BindData(vd);
    }
}
