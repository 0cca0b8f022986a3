/*
 * Fills the batch-decompose panel, which offers four quality tiers: green, blue, purple and
 * orange. Each tier has a description text and a toggle, bound to the matching Desc and HasChosen
 * values of the view data. The info text shows the view data's ChosenInfo. The title and the
 * cancel and confirm captions come from fixed localisation keys.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MEquip.View;
using UnityEngine;
using UnityEngine.UI;

class EquipDecomposePanel : MonoBehaviour
{
    [SerializeField] private Text titleText;
  
    [SerializeField] private Text cancelText;
    [SerializeField] private Text sureText;
    [SerializeField] private Text infoText;

    /// <summary>
    /// There is one description text per quality tier, paired by colour with the toggles below.
    /// </summary>
    [SerializeField] private Text greenText;
    [SerializeField] private Text blueText;
    [SerializeField] private Text purpleText;
    [SerializeField] private Text orangeText;

    [SerializeField] private Toggle greenToggle;
    [SerializeField] private Toggle blueToggle;
    [SerializeField] private Toggle purpleToggle;
    [SerializeField] private Toggle orangeToggle;

    public void BindData(EquipDecomposeViewData viewData)
    {
        titleText.text = (string) Local.Ins["EQUIP_EQUIPDECOMPOSEVIEW_TITLE"];
        cancelText.text = (string) Local.Ins["EQUIP_EQUIPDECOMPOSEVIEW_CANCEL"];
        sureText.text = (string) Local.Ins["EQUIP_EQUIPDECOMPOSEVIEW_SURE"];
        // The info line is bound to view data rather than set once, unlike the three captions
        // above it.
        infoText.BindText(viewData.ChosenInfo);

        greenText.BindText(viewData.GreenDesc);
        blueText.BindText(viewData.BlueDesc);
        purpleText.BindText(viewData.PurpleDesc);
        orangeText.BindText(viewData.OrangeDesc);

        // Each toggle is tied to its tier's HasChosen value. The extra true argument is passed the
        // same way to all four tiers.
        greenToggle.BindIsOn(viewData.HasChosenGreen, true);
        blueToggle.BindIsOn(viewData.HasChosenBlue, true);
        purpleToggle.BindIsOn(viewData.HasChosenPurple, true);
        orangeToggle.BindIsOn(viewData.HasChosenOrange, true);
    }
}
