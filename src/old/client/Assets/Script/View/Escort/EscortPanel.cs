/*
 * Binds the main escort screen: fixed localized button labels, the player's own car timer, and two
 * lists whose entries are filled by the car and gain panel components.
 */
using Assets.Src.SG.M.MEscort.View.Escort;
using UnityEngine.UI;
using UnityEngine;

class EscortPanel : MonoBehaviour
{
	[SerializeField]
	Text setHelpBtnText;
	[SerializeField]
	Text selectCarBtnText;
	[SerializeField]
	Image myCar;
	[SerializeField]
	Text myCarTimeText;
	[SerializeField]
	Text quickText;


	[SerializeField]
	ScrollViewPanel scrollPanel;
	[SerializeField]
	ListPanel listPanel;

	public void BindData(EscortViewData vd)
	{
		setHelpBtnText.text = CommonExtensions.GetLan("ESCORT_VIEW_SET_HELP_BTN");
		selectCarBtnText.text = CommonExtensions.GetLan("ESCORT_VIEW_SELECT_CAR_BTN");
		DataBindingExtensions.BindActive(myCar, vd.ShowSelfCarTime);
		DataBindingExtensions.BindText(myCarTimeText, vd.SelfCarTime);
		quickText.text = CommonExtensions.GetLan("ESCORT_VIEW_QUICK_BTN_TEXT");
		// Each item created by the scroll or list panel has its component's BindData called with
		// the matching view data.
		scrollPanel.BindData<EscortCarViewData>(vd.CarList.DataList, (obj, carVD) => { obj.GetComponent<EscortCarPanel>().BindData(carVD); });
		listPanel.BindData<EscortGainViewData>(vd.GainList.DataList, (obj, gainVD) => { obj.GetComponent<EscortGainPanel>().BindData(gainVD); });
	}
}
