/*
 * Shows one row of the capital ranking list, binding rank, legion name, power and hold percentage
 * to their texts. CapitalInfoContainer calls BindData for each row its scroll panel supplies.
 */
using FF.Event;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View;

/**
 * 国都-排名-条目
 * 
 */
class CapitalRankItem : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UICapitalRankItem.cs

    [SerializeField]Text rankText;

    [SerializeField]Text legionText;

    [SerializeField]Text powerText;

    [SerializeField]Text holdText;

    public void BindData(CapitalRankItemViewData vd)
    {
      this.rankText.BindText((FF.Event.Observable.IOV<string>)vd.RankText);
      this.legionText.BindText((FF.Event.Observable.IOV<string>)vd.LegionName);
      this.powerText.BindText((FF.Event.Observable.IOV<string>)vd.Power);
      this.holdText.BindText((FF.Event.Observable.IOV<string>)vd.HoldPercent);
    }
    #endregion
}
