/*
 * Moves a RectTransform to a position read from the BEParam, plus an offset. The move is either
 * tweened or instant.
 */
using DG.Tweening;
using FF.Unity.Visula;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveBEA : BEAction {
	[SerializeField]
	private RectTransform target;

	[SerializeField]
	private BEParamValueKey targetPosKey;

	[SerializeField]
	private float duration = 1f;

	[SerializeField]
	private Vector2 targetPosOffset = Vector2.zero;

	[SerializeField]
	private Ease moveEase = Ease.Linear;

	protected override IEnumerator<Yieldable> DoExec(BEParam param){
		// With no target assigned, the action moves its own RectTransform.
		target = target != null ? target : gameObject.GetRectTrans ();
		// For the defending camp the stored offset field is negated, for example an x of 50
		// becomes -50.
		if (param.ReferCamp == global::Assets.Src.SG.Server.Enum.Camp.DEFEND) {
			targetPosOffset.x = -targetPosOffset.x;
		}
		var targetPos = param.GetValue<Vector2> (targetPosKey) + targetPosOffset;
		// The tween is polled once a frame until it stops. A duration of zero or less skips the
		// tween and sets the position immediately.
		if (duration > 0f) {	
			var tween = target.DOAnchorPos (targetPos, duration).SetEase (moveEase);
			while (tween.IsPlaying ()) {
				yield return null;
			}
		}else{
			target.anchoredPosition = targetPos;
		}
	}
}
