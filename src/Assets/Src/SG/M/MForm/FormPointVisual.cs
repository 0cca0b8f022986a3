/*
 * Shows one formation slot and lets the player drag its occupant. FormPanel calls Init with the
 * slot's fixed index, then BindData ties the lock, add, fighter, icon, name and star widgets to
 * the slot's observable view data. While dragging, the code moves the parent transform directly.
 * On release the parent tweens back to its slot unless an exchange was flagged. Slot coordinates
 * come from FormPanel's position table.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server;
using UnityEngine.UI;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;
using FF.Event.Observable;
using Assets.Src.SG.System.Visual;

class FormPointVisual : UIEventCatcher, IDragHandler, IBeginDragHandler, IEndDragHandler
{
	[SerializeField] private GameObject formPointDescCon;
	[SerializeField] private Text formPointDesc;

	[SerializeField] private GameObject lockImg;
	[SerializeField] private GameObject addImg;

	[SerializeField] private SpriteText attDescImg;

	[SerializeField] private GameObject moveContainer;

	[SerializeField] private CanvasGroup canvasGroup;

	[SerializeField] private ListPanel battlerList;
	[SerializeField] private GameObject battler;
	[SerializeField] private Image generalIcon;
	[SerializeField] private Text nameText;
	[SerializeField] private StarListPanel star;

	/// <summary>
	/// Converts screen-pixel drag deltas to canvas units: a 1280 reference width on a 2560-pixel
	/// screen gives 0.5, so a 100-pixel drag moves 50 units. It keeps its last value when the
	/// canvas does not scale with screen size.
	/// </summary>
	private float mFactor = 1f;

	private Tweener mTweener;
	private bool mDraging;
	private bool mExchanged;


	private FormPanel mFormPanel;

	private FormPointViewData mViewData;
	private FormIndex mPosIndex;

	public FormIndex PosIndex {
		get { return mPosIndex; }
	}

	public void Init (FormPanel formPanel, FormIndex index)
	{
		mFormPanel = formPanel;
		mPosIndex = index;
	}

	public void SetExchanged (bool v)
	{
		mExchanged = v;
	}

	private Vector3 GetPointPos (FormIndex pIndex)
	{
		return mFormPanel.GetPointPos (pIndex);
	}

	private void Reset ()
	{
		ResetTweener ();
		mDraging = false;
		mExchanged = false;
		canvasGroup.blocksRaycasts = true;
	}

	private void ResetTweener ()
	{
		if (mTweener.IsNotNull ()) {
			// Killing without completing skips the OnComplete callback, so Reset does not run for
			// an interrupted move.
			mTweener.Kill (false);
			mTweener = null;
		}
	}

	public void BindData (FormPointViewData vd)
	{
		mViewData = vd;

		if (formPointDescCon.IsNotNull ()) {
			formPointDescCon.BindUnActive (vd.Opened);
		}
		formPointDesc.BindText (vd.Desc);

		lockImg.BindUnActive (vd.Opened);
        addImg.BindActive(vd.ShowAddImg);

        if (attDescImg.IsNotNull ()) {
			attDescImg.gameObject.BindActive (vd.HasFighter);
			attDescImg.BindData (vd.AttRangeStr);
		}
		if (battlerList.IsNotNull ()) {
			battlerList.BindData<ObsVal<string>> (vd.BattlerItemIDList, UpdateBattlerIcon);
		}
		if (battler.IsNotNull ()) {
			battler.BindActive (vd.HasFighter);
			battler.BindScale (vd.BattlerScale);
		}
		if (generalIcon.IsNotNull ()) {
			generalIcon.gameObject.BindActive (vd.HasFighter);
			generalIcon.BindSpriteName (vd.GeneralIcon, true);
		}
		if (nameText.IsNotNull ()) {
			nameText.BindText (vd.Name);
		}
		if (star.IsNotNull ()) {
			star.BindData (vd.Star);
		}
		gameObject.GetParent ().BindPosition (vd.PointPos);

		// A later change of the position index moves the parent to the new slot. The move is
		// tweened when the panel shows tweens and placed at once otherwise.
		vd.PosIndex.OnChanged.AddHandler ((FF.Event.Handler<ObsVal<FormIndex>>)((v) => {

			if ((bool)mFormPanel.ShowTween) {
				ResetTweener ();
				OnPosIndexChanged ((FormIndex)v);
			} else {
				transform.parent.GetRectTrans ().MoveTo (GetPointPos(v));
			}
		}
		));
		Data = vd;
	}

	private void UpdateBattlerIcon (GameObject obj, ObsVal<string> name)
	{
		obj.GetComponent<FormBattlerIcon> ().BindData (name);
	}


	private void OnPosIndexChanged (FormIndex pIndex)
	{
		DoMove (transform.parent, GetPointPos(pIndex));
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		// The general slot and locked slots cannot be dragged. Data is read back as the view data
		// stored by BindData.
		if (!mDraging && mPosIndex != FormIndex.INDEX_GEN && (bool)((FormPointViewData)Data).Opened) {
			mDraging = true;
			mExchanged = false;
			// With raycasts off, pointer events reach whatever lies beneath the dragged slot until
			// Reset turns them back on.
			canvasGroup.blocksRaycasts = false;
			var canvas = GameObject.Find ("Canvas").GetComponent<CanvasScaler> ();
			if (canvas.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize) {
				mFactor = canvas.referenceResolution.x / Screen.width;
			}
			gameObject.GetParent ().ToTop ();
		}
	}


	public void OnDrag (PointerEventData eventData)
	{
		if (mDraging) {
			transform.parent.localPosition += (Vector3)(eventData.delta * mFactor);
		}
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		// If SetExchanged(true) was called during the drag, no return move starts here.
		if (mDraging && !mExchanged) {
			DoMove (transform.parent, GetPointPos((FormIndex)mViewData.PosIndex.Value));
		}
	}

	private void DoMove (Transform t, Vector3 pos)
	{
		// A 0.1-second linear move with snapping. When it finishes, Reset clears the drag flags
		// and turns raycasts back on.
		mTweener = t.DOLocalMove (pos, 0.1f, true).SetEase (Ease.Linear).OnComplete (() => {
			Reset ();
		});
	}
}
