/*
 * Hides this object's Image on Awake, so the mark is not drawn while its GameObject stays active.
 */
using FF.Event;
using UnityEngine;
using UnityEngine.UI;

public class MainCityMark : MonoBehaviour
{
    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UIMainCityMark.cs

    #endregion

    private void Awake(){
        this.GetComponent<Image>().enabled = false;
    }
}
