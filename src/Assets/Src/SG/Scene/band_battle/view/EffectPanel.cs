/*
 * Keeps named prototype battle effects under a holding panel. It shows a named effect by cloning
 * its prototype onto this panel.
 */
using FF.Common;
using FF.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class EffectPanel : MonoBehaviour {

	[SerializeField]
	private CanvasGroup prototypePanel;

	private IDictionary<string, BattleEffect> mEffectPrototypes;

	private BattlePanel mBattlePanel;

	/// <summary>
	/// Init must run before AddEffect or ShowEffect, because the dictionary is created here.
	/// </summary>
	public void Init(BattlePanel battlePanel){
		mBattlePanel = battlePanel;
		mEffectPrototypes = new Dictionary<string, BattleEffect>();
	}

	/// <summary>
	/// A name that is added twice replaces the earlier prototype in the dictionary.
	/// </summary>
	public void AddEffect(string effectName, BattleEffect effect){
		effect.gameObject.AddTo (prototypePanel.gameObject);
		mEffectPrototypes [effectName] = effect;
	}

	/// <summary>
	/// Returns the clone's BattleEffect, or null when no prototype has that name.
	/// </summary>
	public BattleEffect ShowEffect(string effectName){
		var prototype = mEffectPrototypes.Get (effectName);
		if (prototype.IsNotNull ()) {
			var go = prototype.gameObject.Clone();
			go.AddTo (gameObject);
			prototype = go.GetComponent<BattleEffect>();
			return prototype;
		}
		return null;
	}
}
