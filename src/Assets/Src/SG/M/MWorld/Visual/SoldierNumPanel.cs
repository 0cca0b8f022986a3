/*
 * Shows a soldier count by binding its text field to an observable int, so the label follows the
 * value.
 */
using FF.Event.Observable;
using FF.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MWorld.Visual
{
    class SoldierNumPanel : MonoBehaviour
    {
        [SerializeField]
        private Text numText;

        public void BindData(ObsVal<int> numVal)
        {
            numText.BindText(numVal);
        }
    }
}
