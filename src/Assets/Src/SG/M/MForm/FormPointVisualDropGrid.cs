/*
 * Handles a drop onto a formation grid cell by comparing the point shown in the cell's first child
 * with the dragged point; if both are open and the target isn't the general slot, it flags both as
 * exchanged and raises a custom "OnDrop" event with the dragged data.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Assets.Src.SG.M.MForm;
using Assets.Src;
using Assets.Src.SG;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MForm.Domain;
using FF.Event;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using Assets.Src.SG.System.Visual;

class FormPointVisualDropGrid : UIEventCatcher, IDropHandler
{
	public void OnDrop (PointerEventData eventData)
	{
		var draged = eventData.pointerDrag;
		var ins = gameObject.GetChildAt (0);

		var dropVisual = ins.GetComponent<FormPointVisual> ();
		var dragVisual = draged.GetComponent<FormPointVisual> ();

		var dragVD = dragVisual.GetData<FormPointViewData> ();
		var vd = dropVisual.GetData<FormPointViewData> ();
		// Data is set before the check, so it holds the target point's data even when no swap
		// follows.
		Data = vd;
		if ((bool)vd.Opened && (bool)dragVD.Opened && dropVisual.PosIndex != FormIndex.INDEX_GEN && !ReferenceEquals (vd.PosIndex, dragVD.PosIndex)) {
			dragVisual.SetExchanged (true);
			dropVisual.SetExchanged (true);
			AccessEvent (e => e.onCustom.Trigger (this, "OnDrop", dragVD));
		}
	}
}
