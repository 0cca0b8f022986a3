/*
 * Binds one battler icon image to an observable sprite name.
 */
using UnityEngine;
using Assets.Src.SG;
using FF.Event.Observable;

class FormBattlerIcon : MonoBehaviour
{
	[SerializeField] private SGImage img;

	public void BindData (ObsVal<string> name)
	{
		img.BindSpriteName (name, true);
	}
}
