/*
 * Binds the general list. GeneralPanel fills its tabbar, prompt markers and scroll view, and the
 * scroll view's per-row callback passes each GeneralItemViewData to the GeneralItem on that row.
 * GeneralItem sets icons, stars, name, skills, chip count and the training label. It shows the
 * promote, compose and gain buttons by their flags and stores its view data on each button's
 * UIEventCatcher.
 */
using Assets.Src.SG;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;



class GeneralItem : MonoBehaviour
{
    //visiable
    public GameObject battleIcon;
    public Image icon;
    public Image nationIcon;
    public StarListPanel starListPanel;
    public Text nameText;
    public ListPanel skillContainer;
    public Text chipNumText;
    public Text trainingText;

    //invisiable
    public GameObject promoteBtn;
    public Text promoteBtnText;
    public GameObject promoteRedPoint;

    public GameObject composeBtn;
    public Text composeBtnText;

    public GameObject gainBtn;
    public Text gainBtnText;

    public void BindData(GeneralItemViewData viewData)
    {
        //visiable
        this.icon.BindSpriteName(viewData.IconName);
        this.nationIcon.BindSpriteName(viewData.NationIconName);
        this.battleIcon.BindActive(viewData.ShowBattle);
        // promoteRedPoint is the only reference checked before use. The other fields are
        // dereferenced directly and must be assigned, or binding throws.
        if(promoteRedPoint.IsNotNull())
        {
            this.promoteRedPoint.BindActive(viewData.ShowPromoteRedPoint);
        }
        this.starListPanel.BindData(viewData.Star);
        this.nameText.BindText(viewData.Name);
        this.skillContainer.BindData(viewData.Skills.DataList, 
            (GameObject item, ItemGridViewData data)=>
            item.GetComponent<ItemGrid>().BindData(data)
            );
        

        //invisiable
        this.promoteBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALVIEW_PROMOTE_BTN");
        this.promoteBtn.BindActive(viewData.ShowPromote);
        // The same viewData is placed on the UIEventCatcher of all three buttons, so each button
        // carries the general it belongs to. A button without that component makes GetComponent
        // return null and the assignment throw.
        var btnCatcher = this.promoteBtn.GetComponent<UIEventCatcher>();
        btnCatcher.Data = viewData;
        
        this.composeBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALVIEW_COMPOSE_BTN");
        this.composeBtn.BindActive(viewData.ShowCompose);
        btnCatcher = this.composeBtn.GetComponent<UIEventCatcher>();
        btnCatcher.Data = viewData;
        
        this.gainBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALVIEW_GAIN_BTN");
        this.gainBtn.BindActive(viewData.ShowGain);
        btnCatcher = this.gainBtn.GetComponent<UIEventCatcher>();
        btnCatcher.Data = viewData;
        this.chipNumText.BindText(viewData.ChipNum);
        this.trainingText.text = CommonExtensions.GetLan("GENERAL_GENERALVIEW_TRAINING_INFO");
        this.trainingText.gameObject.BindActive(viewData.IsTraining);
    }
    
}

class GeneralPanel : MonoBehaviour
{
    public TabbarPanel tabbar;
    public ScrollViewPanel scrollView;
    public Text recruitBtnText;
    public Text chipNumText;
    public Text infoText;

    public void BindData(GeneralViewData viewData)
    {
        this.tabbar.BindData(viewData.Tabbar);
        this.tabbar.UpdatePromptTypeList(viewData.FuncPromptTypeList,viewData.FuncPromptTypeHideList);
        // The scroll view calls this lambda for each row, so every row object must have a
        // GeneralItem component.
        this.scrollView.BindData(viewData.GeneralItemList.DataList,
            (GameObject item, GeneralItemViewData itemData)=>
            item.GetComponent<GeneralItem>().BindData(itemData));
        
        this.recruitBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALVIEW_RECRUIT_BTN");
        this.chipNumText.BindText(viewData.ChipNum);
        this.infoText.BindActive(viewData.ShowInfo);
    }
}
