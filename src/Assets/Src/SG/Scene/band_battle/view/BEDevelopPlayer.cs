/*
 * Test driver for a battle effect in the editor. Awake sets up logging and the game context, and
 * PlayBE plays the effect. PlayBE reads the anchored position of each skill marker that is
 * assigned into a BEParam, then plays a clone of the effect with those positions.
 */
using Assets.Src.SG;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using DG.Tweening;
using FF.Common;
using FF.Common.Logging;
using FF;
using FF.Worker;
using FF.IOC;
using FF.Pool;
using FF.Unity.Visula;
using FF.Unity;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Object = UnityEngine.Object;
public class BEDevelopPlayer : MonoBehaviour {
	//普攻
	[SerializeField]
	private RectTransform skill_R_Tran;
	//必杀
	[SerializeField]
	private RectTransform skill_T_Tran;
	//前点
	[SerializeField]
	private RectTransform skill_R_FC_Tran;
	//前范
	[SerializeField]
	private RectTransform skill_T_FC_Tran;
	//后点
	[SerializeField]
	private RectTransform skill_R_BC_Tran;
	//后范
	[SerializeField]
	private RectTransform skill_T_BC_Tran;
	[SerializeField]
	private BattleEffect effect;
	[SerializeField]
	private Camp referCamp = Camp.ATTACK;
	// Use this for initialization
	void Awake () {
		// Logging and the context are set up in Awake, so they are ready before any PlayBE call.
		LogContext.Target = new FF.Unity.Commonn.UnityLogTarget ();
		SGContext.Ins.Init ();
	}

	public void PlayBE(){
		var p = new BEParam (referCamp);
		// An unassigned marker leaves its key unset, so an action that reads that key gets its
		// default instead, such as Vector2.zero.
		if (skill_R_Tran.IsNotNull ()) {
			p.SetValue (BEParamValueKey.SKILL_R_POS, skill_R_Tran.anchoredPosition);
		}
		if (skill_T_Tran.IsNotNull ()) {
			p.SetValue (BEParamValueKey.SKILL_T_POS, skill_T_Tran.anchoredPosition);
		}
		if (skill_R_FC_Tran.IsNotNull ()) {
			p.SetValue (BEParamValueKey.SKILL_R_FC_POS, skill_R_FC_Tran.anchoredPosition);
		}
		if (skill_T_FC_Tran.IsNotNull ()) {
			p.SetValue (BEParamValueKey.SKILL_T_FC_POS, skill_T_FC_Tran.anchoredPosition);
		}
		if (skill_R_BC_Tran.IsNotNull ()) {
			p.SetValue (BEParamValueKey.SKILL_R_BC_POS, skill_R_BC_Tran.anchoredPosition);
		}
		if (skill_T_BC_Tran.IsNotNull ()) {
			p.SetValue (BEParamValueKey.SKILL_T_BC_POS, skill_T_BC_Tran.anchoredPosition);
		}
		// With no effect assigned, the positions are gathered but nothing is played.
		if (effect.IsNotNull ()) {
			DoPlay(p).RunAsJob ();
		}
	}

	IEnumerator<Yieldable> DoPlay(BEParam p){
		// The serialized effect is cloned and attached to this object, so the original is never
		// played. The clone's game object is passed to Back only after Play's Yieldable has
		// finished.
		var e = effect.Clone ().AddGOTo (gameObject) as BattleEffect;
		yield return e.Play (p);
		e.gameObject.Back ();
	}
}
