/*
 * Binds this object's Image sprite to an observable sprite name, first resetting its color to
 * white so the sprite is not tinted.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Event.Observable;
using Assets.Src.SG.M.MIcon;

class Icon : MonoBehaviour
{
    public void BindName(ObsVal<string> name, bool setNativeSize = false) 
    { 
        var image = GetComponent<Image>(); 
        image.color = Color.white; 
        image.BindSpriteName(name,setNativeSize); 
    }
}
