/*
 * Binds a Unity Slider's range and value to observable data, and steps the value by one from add
 * and subtract buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Unity;
using Assets.Src.SG.M.MCommon.HSliderbar;

internal class HSliderPanel : MonoBehaviour
{
    public Slider slider;

    private HSliderViewData data;

    public void BindData(HSliderViewData data)
    {
        this.data = data;
        slider.BindMinValue(data.MinValue);
        slider.BindMaxValue(data.MaxValue);
        slider.BindValue(data.CurrValue, true);
    }

    public void OnAddClickHandler()
    {
        // Slider.value clamps to the min and max, so stepping past either end has no effect.
        slider.value++;
    }

    public void onSubClickHandler()
    {
        slider.value--;
    }
}
