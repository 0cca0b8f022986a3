/*
 * Binds one mark entry. Either a sprite image or a player head is shown, depending on IsPlayer.
 * The name, position text and three category toggles are also bound. The same view data is
 * attached to every interactive control.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using FF.Event.Observable;
using Assets.Src.SG.M.MFriend.View.Mark;

class MarkInfoItem : MonoBehaviour {
	[UnityEngine.SerializeField] private SpriteText img;
	[UnityEngine.SerializeField] private Icon head;

	[UnityEngine.SerializeField] private Text Name;
	[UnityEngine.SerializeField] private Text pos;

	[UnityEngine.SerializeField] private Toggle mineBtn;
	[UnityEngine.SerializeField] private Toggle enemyBtn;
	[UnityEngine.SerializeField] private Toggle friendBtn;

	[UnityEngine.SerializeField] private Button deleteBtn;

	[UnityEngine.SerializeField] private Button goToBtn;


	public void BindData(MarkInfoViewData vd){
		// The sprite image is hidden while IsPlayer is true, and the head is shown only then, so
		// exactly one of the two is visible.
		img.BindData(vd.ImgName,false);
		img.BindUnActive(vd.IsPlayer); 

		head.BindName(vd.PlayerHead,false);
		head.BindActive(vd.IsPlayer); 
	 
		Name.BindText(vd.NameStr);
		pos.BindText(vd.PosStr);

		// The three toggles mirror the entry's selected category from the view data.
		mineBtn.BindIsOn(vd.IsSelectMine,false);
		enemyBtn.BindIsOn(vd.IsSelectEnemy,false);
		friendBtn.BindIsOn(vd.IsSelectFriend,false);

		// All five controls carry the entry's data, so any button or toggle event can tell which
		// mark it belongs to.
		mineBtn.GetVisualElement().Data = vd;
		friendBtn.GetVisualElement().Data = vd;
		enemyBtn.GetVisualElement().Data = vd;
		deleteBtn.GetVisualElement().Data = vd;
		goToBtn.GetVisualElement().Data = vd;
	}
}
