/*
 * Links a produce panel's inspector-assigned UI parts to a ManufactureProduceVD, covering the
 * texts, the goods icon, the slider, the confirm button's interactable state and its label. It
 * also clones the action result panel template into its container and binds the clone to the view
 * data's action result data.
 */
using Assets.Src.SG.M.MManufacture.View;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MManufacture.Visual
{
    internal class ManufactureProducePanel : MonoBehaviour
    {
        public ItemGrid goodsIcon;
        public Text titleText;
        public Text nameText;
        public Text ownNumText;
        public Text timeDescText;
        public Text goodsDescText;
        public Text sliderDescText;
        public Button sureBtn;
        public HSliderPanel sliderPanel;
        public GameObject actionResultContainer;
        public GameObject actionResultPanel;
        public Text sureBtnText;

        public void BindData(ManufactureProduceVD vd)
        {
            goodsIcon.BindData(vd.GoodsIcon);
            goodsDescText.BindText(vd.GoodsDesc);
            titleText.BindText(vd.Title);
            nameText.BindText(vd.Name);
            ownNumText.BindText(vd.OwnNumDesc);
            sliderPanel.BindData(vd.SliderViewData);
            timeDescText.BindText(vd.TimeDesc);
            sliderDescText.BindText(vd.SliderDesc);
            sureBtn.BindInteractable(vd.CanProduce);

            // A new clone is added to actionResultContainer on every call, so calling BindData
            // twice leaves two action result panels in the container.
            ActionResultPanel actionResult = actionResultPanel.Clone().AddTo(actionResultContainer, true).GetComponent<ActionResultPanel>();
            actionResult.BindData(vd.ActionResultViewData);
            sureBtnText.BindText(vd.SureBtnText);
        }
    }
}
