/*
 * Builds the capital panel. It clones a tab bar on top of this object and binds the bar and the
 * tab-content visibility, then fills the first tab's CapitalInfoContainer with the same view data.
 */
using Assets.Src.SG.M.MWorld.View;
using FF.Event.Observable;
using UnityEngine;

/**
 * 国都面板
 * 
 */
class CapitalPanel : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICapitalPanel.cs

    [SerializeField] GameObject tabbar;

    [SerializeField] System.Collections.Generic.List<GameObject> tabContent;

    public void BindData(CapitalViewData vd)
    {
      TabbarPanel tabbarPanel = this.tabbar.Clone().AddTo(this.gameObject, true).ToTop().GetComponent<TabbarPanel>().SetClonePos();
      tabbarPanel.BindData(vd.Tabbar);
      this.tabContent.BindAllActive(vd.ContentVisible);
      // Index 0 must exist and must carry a CapitalInfoContainer. No other tab's content is bound
      // here.
      this.tabContent[0].GetComponent<CapitalInfoContainer>().BindData(vd);
    }
    #endregion
}
