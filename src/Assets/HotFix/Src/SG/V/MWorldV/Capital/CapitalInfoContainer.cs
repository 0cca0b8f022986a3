/*
 * Hooks the capital info tab up to a CapitalViewData. Each serialized text, icon and button is
 * bound to one observable on the view data, and the ranking list goes to a ScrollViewPanel that
 * binds each row it supplies through UpdateRankItem. CapitalPanel calls BindData on the container
 * attached to its first tab content, passing the same view data it uses for the tab bar and tab
 * visibility.
 */
using FF.Event.Observable;
using System;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View;

/**
 * 国都
 * 
 */
class CapitalInfoContainer : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICapitalInfoContainer.cs

    [SerializeField]Text capitalName;

    [SerializeField]SpriteText capitalIcon;

    [SerializeField]Image holderIcon;

    [SerializeField]Text holderName;

    [SerializeField]Text holderLegion;

    [SerializeField]Text holderEffDesc;

    [SerializeField]Text rankText;

    [SerializeField]Text legionText;

    [SerializeField]Text powerText;

    [SerializeField]Text holdText;

    [SerializeField]ScrollViewPanel scrollViewPanel;

    [SerializeField]Button nextBtn;

    [SerializeField]Text nextBtnText;

    [SerializeField]Text myRankText;

    [SerializeField]Text myHoldText;

    [SerializeField]Button attackBtn;

    [SerializeField]Button stationBtn;

    [SerializeField]Text attackBtnText;

    [SerializeField]Text stationBtnText;

    [SerializeField]Text explainBtnText;

    [SerializeField]Text capitalWarBtnText;

    public void BindData(CapitalViewData vd)
    {
      // The capital icon and the holder's head icon each have their own visibility flag, so
      // either, both or neither can show.
      this.capitalIcon.gameObject.BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowCapitalIcon);
      this.holderIcon.gameObject.BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowHeadIcon);
      this.capitalIcon.BindData(vd.CapitalIconName, true);
      this.holderIcon.BindSpriteName((FF.Event.Observable.IOV<string>)vd.HolderIconName, false);
      this.capitalName.BindText((FF.Event.Observable.IOV<string>)vd.CapitalName);
      this.holderName.BindText((FF.Event.Observable.IOV<string>)vd.HolderName);
      this.holderLegion.BindText((FF.Event.Observable.IOV<string>)vd.HolderLegion);
      this.holderEffDesc.BindText((FF.Event.Observable.IOV<string>)vd.HoldEffDesc);
      // These rank, legion, power and hold texts mirror the four columns that each CapitalRankItem
      // row binds for its own entry.
      this.rankText.BindText((FF.Event.Observable.IOV<string>)vd.RankText);
      this.legionText.BindText((FF.Event.Observable.IOV<string>)vd.LegionText);
      this.powerText.BindText((FF.Event.Observable.IOV<string>)vd.PowerText);
      this.holdText.BindText((FF.Event.Observable.IOV<string>)vd.HoldText);
      this.nextBtnText.BindText((FF.Event.Observable.IOV<string>)vd.NextBtnText);
      // The player's own rank and hold texts come from separate observables, not from an entry in
      // RankList.
      this.myRankText.BindText((FF.Event.Observable.IOV<string>)vd.MyRankText);
      this.myHoldText.BindText((FF.Event.Observable.IOV<string>)vd.MyHoldText);
      this.attackBtnText.BindText((FF.Event.Observable.IOV<string>)vd.AttackBtnText);
      this.stationBtnText.BindText((FF.Event.Observable.IOV<string>)vd.StationBtnText);
      this.explainBtnText.BindText((FF.Event.Observable.IOV<string>)vd.ExplainBtnText);
      this.capitalWarBtnText.BindText((FF.Event.Observable.IOV<string>)vd.CapitalWarBtnText);
      ((Component)this.nextBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowNextBtn);
      ((Component)this.attackBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowAttackBtn);
      ((Component)this.stationBtn).BindActive((FF.Event.Observable.IOV<Boolean>)vd.ShowStationBtn);
      // The scroll panel gets RankList.DataList and a callback, which it calls with a row
      // GameObject and that row's entry.
      this.scrollViewPanel.BindData<CapitalRankItemViewData>(vd.RankList.DataList, new Action<GameObject, CapitalRankItemViewData>(this.UpdateRankItem));
    }
    #endregion

    /// <summary>
    /// Looks up the CapitalRankItem on the row object and passes it the entry. A row without that
    /// component makes GetComponent return null, and the BindData call then throws a
    /// NullReferenceException.
    /// </summary>
    private void UpdateRankItem(GameObject obj, CapitalRankItemViewData vd) {
        obj.GetComponent<CapitalRankItem>().BindData(vd);
    }
}
