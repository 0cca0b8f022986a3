/*
 * Shows a building's status icon, chosen by sprite name from a serialized list. It also stores the
 * building's view data on the status button for its click handler.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using FF;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld;

internal class BuildingStatusPanel : MonoBehaviour
{
    [SerializeField] private Image image;
    [SerializeField] private UIEventCatcher statusBtn;
    [SerializeField] private List<Sprite> spriteList;

    private string key;

    public string IconName 
    {
        get
        { 
            return key;
        }
        set
        {
            key = value;
            // Uses the first sprite whose name equals the key, then resizes the image to that
            // sprite's native size.
            image.sprite = spriteList.Stream().Filter(sprite => sprite.name == key).GetFirst().Value;
            image.SetNativeSize();
        }   
    }

    public void SetData(BuildingViewData viewData)
    {
        statusBtn.Data = viewData;
    }
}
