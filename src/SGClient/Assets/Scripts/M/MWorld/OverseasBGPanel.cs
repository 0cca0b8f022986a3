/*
 * Passes clicks on the overseas sea background to the OverseasPanel that Start finds among this
 * object's parents.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OverseasBGPanel : MonoBehaviour,IPointerClickHandler {

	//海外海面背景
	OverseasPanel mOverseasPanel;

	void Start()
	{
		mOverseasPanel=GetComponentInParent <OverseasPanel>();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		mOverseasPanel.OnClickBG(eventData);
	}

}
