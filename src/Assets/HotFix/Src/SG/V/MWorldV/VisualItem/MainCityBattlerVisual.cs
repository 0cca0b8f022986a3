/*
 * Shows a legion on the main city. A soldier-count panel cloned above it tracks the count, and the
 * visual is active only while that count is above zero.
 */
using FF.Event;
using FF.Event.Observable;

using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld.Visual;
using UnityEngine;
using Object = UnityEngine.Object;

/**
 * 在主城上显示的军团
 */
class MainCityBattlerVisual : UIEventCatcher
{
    [SerializeField] SoldierNumPanel numPanel;
    [SerializeField] int itemID;

    public int ItemID { get { return itemID; }
    }

    public void BindData(ObsVal<int> numVal)
    {
        // The field is replaced by the clone, which is placed 90 units higher in local space.
        numPanel =
            numPanel.Clone()
                  .AddGOTo(this.gameObject, true).MoveGOTo(new Vector2(0, 90), Space.Self);
        this.numPanel.BindData(numVal);
        this.Bind(numVal, v => this.SetActive((int) v > 0));

        this.ElementName = "Battler";
    }
}
