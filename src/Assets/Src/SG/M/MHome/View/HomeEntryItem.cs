/*
 * Binds a home entry's description text and background visibility, and exposes its inspector-set
 * entry type read-only.
 */
using Assets.Src.SG.M.MHome.Domain;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.Core.Common;


class HomeEntryItem : MonoBehaviour {
    public HomeOPType type;

    public Text desc;
    public Image descBg;

    public void BindData(HomeEntryViewData vd)
    {
       // 描述
       desc.BindText(vd.Desc);
       // The whole background object is hidden along with the description.
       descBg.gameObject.BindActive(vd.ShowDesc);
    }

    public HomeOPType Type
    {
        get {
            return type;
        }
    }
}
