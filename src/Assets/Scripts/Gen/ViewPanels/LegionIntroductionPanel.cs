/*
 * Sets the fixed localized texts of the legion introduction screen, without view data or bindings.
 */
using FF.Unity;
using Assets.Src.Core.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionIntroductionPanel
/// </summary>
class LegionIntroductionPanel : MonoBehaviour
{
    public Text titleText;
    public Text awardText;
    public Text infoText;
    public Text gainBtnText;
    public Text createBtnText;
    public Text joinBtnText;

    /// <summary>
    /// Start runs once, before the first frame in which the component is enabled, so these texts
    /// are written only then; the GetLan string extension turns each key into text.
    /// </summary>
    void Start()
    {
        titleText.text = "LEGION_LEGIONINTRODUCTIONVIEW_TITLE".GetLan();
        awardText.text = "LEGION_LEGIONINTRODUCTIONVIEW_AWARD_INFO".GetLan();
        infoText.text = "LEGION_LEGIONINTRODUCTIONVIEW_LEGION_INFO".GetLan();
        gainBtnText.text = "LEGION_LEGIONINTRODUCTIONVIEW_GAIN_BTN".GetLan();
        createBtnText.text = "LEGION_LEGIONINTRODUCTIONVIEW_CREATE_BTN".GetLan();
        joinBtnText.text = "LEGION_LEGIONINTRODUCTIONVIEW_JOIN_BTN".GetLan();
    }
}
