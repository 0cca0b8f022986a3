/*
 * Unity component on the rename panel prefab that fills its fixed labels with localized text and
 * binds the cost label and name input to the rename view data.
 */
using UnityEngine;
using UnityEngine.UI;

class PlayerRenamePanel : MonoBehaviour{

    [SerializeField]
    Text title;

    [SerializeField]
    Text desc;

    [SerializeField]
    Text costDesc;

    [SerializeField]
    InputField Name;

    [SerializeField]
    Text btnText;

    /// <summary>
    /// PlayerRenameView calls this once, just after the prefab is loaded.
    /// </summary>
    public void BindData(global::Assets.Src.SG.M.MCreateRole.Rename.PlayerRenameViewData vd){
        title.text = CommonExtensions.GetLan("CREATE_ROLE_VIEW_RENAME_TITLE");
        desc.text = CommonExtensions.GetLan("CREATE_ROLE_VIEW_EMPTY_NAME_PROMPT");
        btnText.text = CommonExtensions.GetLan("COMMON_CONFIRM_BTN_TEXT");
        costDesc.BindText(vd.CostDesc);
        // The input is bound to the same Name value that the presenter validates and sends.
        Name.BindText(vd.Name, true);
    }
}
