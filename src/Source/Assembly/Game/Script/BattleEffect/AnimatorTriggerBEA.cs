/*
 * Sets the serialized trigger on the serialized Animator and finishes in the same step, without
 * waiting for the animation to play.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MBattle.Domain;
using FF.Worker;
using UnityEngine;

public class AnimatorTriggerBEA : BEAction {

    [SerializeField]
    private Animator animator;
    [SerializeField]
    private string triggerName;

    protected override IEnumerator<Yieldable> DoExec(BEParam param) {
        animator.SetTrigger(triggerName);

        yield break;
    }
}
