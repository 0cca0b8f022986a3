/*
 * Battle-effect action that runs all its sub-actions together and ends when every one has
 * finished.
 */
using FF.Common;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 复合演出
/// </summary>
public class GroupBEA : BEAction {

	[SerializeField]
	private List<BEAction> subActions;

	protected override IEnumerator<Yieldable> DoExec(BEParam param){
		// Pairs of Exec results are folded with WaitAll, so all the sub-actions are started
		// together. An empty list yields no value and the group ends immediately.
		var yieldables = subActions.Stream ().Map (i => i.Exec (param)).Reduce ((a, b) => Jobs.WaitAll (a, b));
		if (yieldables.HasValue) {
			yield return yieldables.Value;
		}
	}
}
