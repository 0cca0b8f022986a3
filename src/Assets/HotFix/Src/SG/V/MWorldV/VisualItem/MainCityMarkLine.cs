/*
 * Holds a named set of mark RectTransforms. LineName falls back to the GameObject's name when the
 * serialized name is blank, and setting LineName overrides that fallback.
 */
using FF.Event.Observable;
using System.Collections.Generic;
using FF.Event;
using UnityEngine;
using UnityEngine.UI;

public class MainCityMarkLine : MonoBehaviour
{

    #region data binding path Assets/HotFix/Src/SG/UI/MWorldUI/UIMainCityMarkLine.cs
    [SerializeField] string lineName;

    [SerializeField] List<RectTransform> marks;
    #endregion

    public string LineName {
        get { return this.lineName.IsBlank() ? this.name : lineName; }
        set { lineName = value; }
    }
    public IList<RectTransform> Marks {
        get { return marks; }
    }

}
