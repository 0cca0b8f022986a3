/*
 * Builds a FormPointVisual for each FormIndex value and keeps the table of slot positions those
 * visuals move to.
 */
using UnityEngine;
using System.Collections;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.Server.Enum;
using FF.Event;
using FF.Event.Observable;
using System.Collections.Generic;
using Assets.Src.SG;

class FormPanel : MonoBehaviour
{
	[SerializeField] private CanvasGroup canvasGroup;
	[SerializeField] private GameObject point;
	[SerializeField] private GameObject generalPoint;

	private IDictionary<FormIndex, Vector3> pointPosDic;

	private FormViewData mViewData;

	public bool ShowTween {
		get { return mViewData.ShowTween.Value; }
	}

	public void BindData (FormViewData vd)
	{
		mViewData = vd;
		// A new table is made on each BindData call, so AddPointPos must be called after binding.
		// GetPointPos throws for an index never added, and AddPointPos throws on a repeated index.
		pointPosDic = new Dictionary<FormIndex, Vector3> ();
		foreach (var index in CommonExtensions.GetValues<FormIndex>()) {
			FormPointVisual pv = null;
			if (index == FormIndex.INDEX_GEN) {
				// The general slot reuses the existing child of generalPoint; every other index
				// gets a cloned, activated copy of the point template.
				pv = generalPoint.GetChildAt (0).GetComponent<FormPointVisual> ();
			} else {
				var o = point.Clone ().AddTo (gameObject);
				o.SetActive (true);
				pv = o.GetChildAt (0).GetComponent<FormPointVisual> ();
			}
			pv.Init (this, index);
			pv.BindData (vd.GetPoint (index));
		}
		canvasGroup.BindBlocksRaycasts (vd.CanDrag);
	}

	public void AddPointPos (FormIndex index, Vector3 pos)
	{
		pointPosDic.Add (index, pos);
	}

	public Vector3 GetPointPos (FormIndex index)
	{
		return pointPosDic [index];
	}
}
