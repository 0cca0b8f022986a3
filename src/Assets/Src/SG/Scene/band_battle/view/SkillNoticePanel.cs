/*
 * Shows a skill notice behind a black curtain. The notice slides in from one edge of the panel,
 * holds briefly and is then put away. Awake builds lookup tables from sprite names, and ShowNotice
 * uses the skill item ID as the key into both tables.
 */
using DG.Tweening;
using FF.Common;
using FF.Unity;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class SkillNoticePanel : MonoBehaviour {

	[SerializeField]
	private List<Sprite> portraitSprites;

	[SerializeField]
	private List<Sprite> skillNameSprites;

	[SerializeField]
	private SkillNotice notice;

	[SerializeField]
	private Image blackCurtain;

	private IDictionary<string, Sprite> mPortraitSpriteDic;

	private IDictionary<string, Sprite> mSkillNameSpriteDic;

	void Awake(){
		// A sprite's key is the part of its name after the last underscore, so "portrait_1001"
		// gives "1001". A name with no underscore gives LastIndexOf -1 + 1 = 0, so the key is the
		// whole name.
		mPortraitSpriteDic = portraitSprites.Stream ().ToDic (i => {
			var lastIdx = i.name.LastIndexOf ("_") + 1;
			return i.name.Substring (lastIdx);
			});
		mSkillNameSpriteDic = skillNameSprites.Stream ().ToDic (i => {
			var lastIdx = i.name.LastIndexOf ("_") + 1;
			return i.name.Substring (lastIdx);
			});
	}

	public Yieldable ShowNotice(int skillItemID, bool right = false){
		return DoShowNotice (skillItemID, right).RunAsJob ();
	}

	IEnumerator<Yieldable> DoShowNotice(int skillItemID, bool right){
		var id = skillItemID.ToString ();
		blackCurtain.SetActive (true);
		var pRect = transform.GetRectTrans ().rect;
		Vector2 showPos;
		var targetPos = Vector2.zero;
		// The notice starts at the panel's left or right edge, at its vertical center, and moves
		// 300 units inward. For the left side, an xMin of -400 gives a move from -400 to -100.
		if (right) {
			showPos = new Vector2 (pRect.xMax, pRect.center.y);
			targetPos = showPos - new Vector2 (300, 0);
		} else {
			showPos = targetPos = new Vector2 (pRect.xMin, pRect.center.y);
			targetPos = showPos + new Vector2 (300, 0);
		}

		var portraitSprite = mPortraitSpriteDic.Get (id);
		var skillNameSprite = mSkillNameSpriteDic.Get (id);
		// A clone of the notice template is activated and placed at the start position, so the
		// template itself is never moved.
		var tempNotice = notice.Clone ().AddGOTo (gameObject).SetActive (true).MoveGOTo<SkillNotice> (showPos);
		tempNotice.PortraitSprite = portraitSprite;
		tempNotice.SkillNameSprite = skillNameSprite;
		// The slide takes 0.2 seconds and the notice then holds for 0.5 seconds. After that the
		// clone is passed to Back and the curtain is hidden.
		var anim = tempNotice.GetRectTrans().DOAnchorPos (targetPos, 0.2f);
		yield return anim.Wait ();
		yield return Jobs.WaitSecond (0.5f);
		tempNotice.gameObject.Back();
		blackCurtain.SetActive (false);
	}
}
