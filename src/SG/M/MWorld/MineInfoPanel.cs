/*
 * Fills the mine occupation panel from a MineInfoViewData, binding the title, picture, name,
 * effect text and the three button captions to their view-data fields.
 */
using FF.Event.Observable;
using Assets.Src.SG.System.Visual;
using FF.Common;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MWorld.View;

/// <summary>
/// 资源占领面板
/// </summary>
class MineInfoPanel : MonoBehaviour
{


    [SerializeField]
    Text titleText;

    [SerializeField]
    SpriteText sprite;

    [SerializeField]
    Text nameText;

    [SerializeField]
    Text effText;

    [SerializeField]
    Text markBtnText;

    [SerializeField]
    Text checkBtnText;


	[SerializeField]
	Text attackBtnText;


    [SerializeField]
    Button attackBtn;


    public void BindData(MineInfoViewData vd)
    {
        titleText.BindText(vd.Title);

        sprite.BindData(vd.ImageName, true);

        nameText.BindText(vd.Name);

        effText.BindText(vd.EffDesc);

        markBtnText.BindText(vd.MarkBtnText);

        checkBtnText.BindText(vd.CheckBtnText);

		attackBtnText.BindText(vd.AttackBtnText);


        // The attack button's visual element holds the whole view data as its Data, so the mine
        // being shown can be read back from that button.
        attackBtn.GetVisualElement().Data = vd;
    }
}
