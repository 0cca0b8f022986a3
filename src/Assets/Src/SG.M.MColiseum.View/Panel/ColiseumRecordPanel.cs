/*
 * Shows the Coliseum battle record list by reusing the mail list rows (MailItem with
 * MailInfoViewData). It clones a tab bar on top, shows the record count and binds the delete-all
 * button's interactable state.
 */
using Assets.Src.SG.M.MMail.View;
using Assets.Src.SG.M.MColiseum.View.Record;
using UnityEngine;
using UnityEngine.UI;

class ColiseumRecordPanel : MonoBehaviour
{
    //战报面板组件

    public GameObject tabbar;
    public ScrollViewPanel scrollPanel;
    public Text numText;
    public Button deleteBtn;

    public void BindData(ColiseumRecordViewData vd)
    {
        //客户端模板
        tabbar.Clone().AddTo(gameObject).ToTop().GetComponent<TabbarPanel>().SetClonePos().BindData(vd.Tabbar);

        numText.BindText(vd.NumDesc);//战报数量

        //ScrollList
        scrollPanel.BindData<MailInfoViewData>(vd.RecordList.DataList,
             (GameObject obj, MailInfoViewData recordVD) => 
             {
                 obj.GetComponent<MailItem>().BindData(recordVD);
             });

        //一键删除按钮
        deleteBtn.BindInteractable(vd.DelectBtnEnable);
    }
}
