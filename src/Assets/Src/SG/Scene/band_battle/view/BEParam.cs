/*
 * Carries values from the caller to battle-effect actions in a dictionary keyed by
 * BEParamValueKey. It also holds the camp that effects use to decide whether to mirror.
 */
using Assets.Src.SG.Server.Enum;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FF.Common;
using FF.Worker;
using FF.IOC;
using FF.Pool;
using FF.Unity.Visula;
using FF.Unity;

public class BEParam {
	private Camp mReferCamp;

	/// <summary>
	/// 值字典
	/// </summary>
	private IDictionary<BEParamValueKey, object> mValues = new Dictionary<BEParamValueKey, object>();

	/// <summary>
	/// 根据阵营，效果进行必要的翻转
	/// </summary>
	public BEParam(Camp referCamp){
		mReferCamp = referCamp;
	}

	/// <summary>
	/// 阵营
	/// </summary>
	public Camp ReferCamp {
		get {
			return mReferCamp;
		}
	}

	/// <summary>
	/// Setting a key that is already present overwrites its old value.
	/// </summary>
	public void SetValue(BEParamValueKey key, object value){
		mValues [key] = value;
	}

	/// <summary>
	/// A missing key returns defValue. A stored value of another type fails the cast and throws
	/// InvalidCastException.
	/// </summary>
	public T GetValue<T>(BEParamValueKey key, T defValue = default(T)){
		if (mValues.ContainsKey (key)) {
			return (T)mValues [key];
		}
		return defValue;
	}
}
