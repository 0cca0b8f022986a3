/*
 * Shows one technology's details from an AcademeTechInfoViewData: icon, name, time, effect text
 * and an action result panel.
 */
using Assets.Src.SG.M.MAcademe.View;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using UnityEngine;
using UnityEngine.UI;

internal class AcademeTechInfoPanel : MonoBehaviour
{
    [SerializeField]
    private ItemGrid icon;

    public Text nameText;
    public Text time;
    public Text effectDesc;
    public GameObject resultContainer;
    public GameObject resultPanel;

    public void BindData(AcademeTechInfoViewData vd)
    {
        icon.BindData(vd);
        nameText.BindText(vd.Name);
        time.BindText(vd.TimeDesc);
        effectDesc.BindText(vd.EffectDesc);

        // The result is bound on a clone of resultPanel added under resultContainer, not on
        // resultPanel itself.
        resultPanel.Clone().AddTo(resultContainer, true).GetComponent<ActionResultPanel>().BindData(vd.ActionResultVD);
    }

}
