/*
 * Plays a battle effect as a job. Its serialized actions run one after another.
 */
using Assets.Src.SG;
using FF.Common;
using FF.Worker;
using FF.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗演出
/// </summary>
public class BattleEffect : MonoBehaviour {

	[SerializeField, HideInInspector]
	private List<BEAction> actions;

	[SerializeField]
	private Transform[] targets;

	[SerializeField, HideInInspector]
	private bool autoMirror = true;

	public Yieldable Play(BEParam param, float delay = 0f){
		// For the defending side, each x scale is negated, so a scale of 1 becomes -1. If no
		// targets are set, this object's own transform is flipped instead.
		if (autoMirror && param.ReferCamp == Assets.Src.SG.Server.Enum.Camp.DEFEND) {
			if (targets.IsNotBlank ()) {
				targets.Stream ().ForEach (i => SetMirror (i));
			} else {
				SetMirror (transform);
			}
		}
		return DoPlay (param, delay).RunAsJob ();
	}

	IEnumerator<Yieldable> DoPlay(BEParam param, float delay){
		if(delay > 0){
			yield return Jobs.WaitSecond (delay);
		}
		// Each action's Yieldable is awaited before the next action starts, so the actions run in
		// list order.
		foreach (var a in actions) {
			yield return a.Exec (param);
		}
	}

	private void SetMirror(Transform target){
		var ls = target.localScale;
		ls.x = -ls.x;
		target.localScale = ls;
	}
}
