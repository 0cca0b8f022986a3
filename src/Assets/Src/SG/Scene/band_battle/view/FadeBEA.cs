/*
 * Battle-effect action whose execution ends at once.
 */
using FF.Unity.Visula;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeBEA : BEAction {
	protected override IEnumerator<Yieldable> DoExec(BEParam param){
		yield break;
	}
}
