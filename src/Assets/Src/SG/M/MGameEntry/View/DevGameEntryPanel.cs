/*
 * Binds the developer entry form to DevGameEntryViewData: the host, port and account input fields
 * and two guide toggles are each tied to the matching observable, all passing true as the second
 * argument.
 */
using Assets.Src.SG.M.MGameEntry;
using UnityEngine;
using UnityEngine.UI;

class DevGameEntryPanel : MonoBehaviour
{
    [UnityEngine.SerializeField]
    InputField hostField;
    [UnityEngine.SerializeField]
    InputField portField;
    [UnityEngine.SerializeField]
    InputField accountField;
    [UnityEngine.SerializeField]
    Toggle guideDisabled;
    [UnityEngine.SerializeField]
    Toggle autoGuide;

    public void BindData(DevGameEntryViewData data)
    {
        hostField.BindText(data.Host, true);
        portField.BindText(data.Port, true);
        accountField.BindText(data.Account, true);
        guideDisabled.BindIsOn(data.GuideDisabled, true);
        autoGuide.BindIsOn(data.AutoGuide, true);
    }
}
