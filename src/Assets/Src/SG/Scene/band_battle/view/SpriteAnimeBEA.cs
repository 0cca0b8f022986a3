/*
 * Battle-effect action that starts a sprite animation and then waits a fixed time.
 */
using System.Collections;
using System.Collections.Generic;
using FF.Unity.Visula;
using FF.Worker;
using UnityEngine;
using UnityEngine.UI;

class SpriteAnimeBEA : BEAction {
	[SerializeField]
	private FFUISpriteAnime anime;

	[SerializeField]
	private float duration = 1f;

	protected override IEnumerator<Yieldable> DoExec(BEParam param){
		// Play only starts the animation; the action's length comes from duration, not from the
		// animation. A duration of zero or less ends the action at once.
		anime.Play ();
		if (duration > 0f) {		
			yield return Jobs.WaitSecond (duration);
		}
	}
}
