/*
 * Binds one gain entry to its prefab: stores the data on the visual element, shows its time and
 * icon, and toggles the whole object with Show.
 */
using Assets.Src.SG.M.MEscort.View.Escort;
using UnityEngine;
using UnityEngine.UI;
class EscortGainPanel : MonoBehaviour
{
	[SerializeField]
	Text time;
	[SerializeField]
	Icon icon;

	public void BindData(EscortGainViewData vd)
	{
		gameObject.GetVisualElement().Data = vd;
		DataBindingExtensions.BindText(time, vd.Time);
		icon.BindName(vd.Icon, false);
		DataBindingExtensions.BindActive(this.gameObject, vd.Show);
	}
}
