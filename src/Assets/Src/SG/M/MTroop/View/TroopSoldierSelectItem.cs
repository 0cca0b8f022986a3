/*
 * Binds one selectable fighter row: its name, remaining count and selection mark. For a soldier it
 * shows a list of battler icons, and otherwise a single general icon. The view data is also
 * attached to the object's visual element.
 */
using Assets.Src.SG.M.MGeneral.View;
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

class TroopSoldierSelectItem : MonoBehaviour
{
    public Text nameText;
    public Text ownNumText;
    public GameObject selectImg;
    public GameObject soldierContainer;
    public ListPanel battlerList;
    public FormBattlerIcon generalIcon;

    public void BindData(TroopFighterSelectItemVD vd)
    {
        this.nameText.BindText(vd.Name);
        this.ownNumText.BindText(vd.RemainFighterNumText);
        this.selectImg.gameObject.BindActive(vd.HasSelect);
        this.gameObject.GetVisualElement().Data = vd;

        battlerList.gameObject.BindActive( vd.IsSoldier);
        generalIcon.gameObject.BindUnActive(vd.IsSoldier);
        this.battlerList.BindData(vd.BattlerItemIDList, UpdateBattler);
    }

    /// <summary>
    /// Per-icon callback that receives each ID string from BattlerItemIDList.
    /// </summary>
    void UpdateBattler(GameObject obj, ObsVal<string> name)
    {
        obj.GetComponent<FormBattlerIcon>().BindData(name);
    }
}
