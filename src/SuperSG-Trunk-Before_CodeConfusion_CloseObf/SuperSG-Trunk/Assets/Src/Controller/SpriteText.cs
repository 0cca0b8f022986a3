/*
 * Shows on this object's Image the sprite from spriteList whose name equals a given string, either
 * once through UpdateIcon or kept in step with an observable string through BindData, optionally
 * resizing the Image to the sprite's native size.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using FF.Event.Observable;

using SpriteStream = FF.Common.Stream.Stream<UnityEngine.Sprite>;

public class SpriteText : MonoBehaviour {
    public List<Sprite> spriteList;

    public void UpdateIcon(string numStr, bool setNativeSize = true) {
        Image image = GetComponent<Image>();
        image.sprite = ((SpriteStream) spriteList.Stream()).Filter(sprite => sprite.name == numStr).GetFirst().Value;
        
        if (setNativeSize)
            image.SetNativeSize();
    }

    public void BindData(ObsVal<string> str, bool setNativeSize = true) {
        str.OnChanged.AddHandler(s => UpdateIcon(s, setNativeSize));
        // The handler only reacts to later changes, so this direct call applies the current value
        // straight away.
        UpdateIcon(str, setNativeSize);
    }
}
