/*
 * Binds one UI text field to the DescText value of the given view data, so the panel's description
 * follows that value.
 */
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.SG.M.MOptions.View.Contact;
using Assets.Src.SG.M.MOptions.View;

class OptionsContactPanel : MonoBehaviour {
    public Text descText;


	public void BindData(OptionsContactViewData vd)
	{
		descText.BindText(vd.DescText);
	}
}
