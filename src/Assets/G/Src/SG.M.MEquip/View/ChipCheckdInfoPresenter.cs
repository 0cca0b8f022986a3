/*
 * Fills the chip detail pop-up's view data from a chip Goods and handles its decompose, compose
 * and gain buttons. UpdateInfo runs first, since it stores the chip that DecomposeChip and Compose
 * read. It looks up the player's MULT_EQUIP_CHIP goods through PackagesService, shows their count
 * in the description, and counts them, divided by EquipChipConversion, toward the compose
 * threshold.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MGuide.View;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.Server.DTO;
using UnityEngine;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MEquip.View
{
    internal class ChipCheckdInfoPresenter : Presenter
    {
        [Inject(false)]
        private ChipCheckdInfoViewData viewData;

        [Inject(false)]
        private PackagesService ps;

        [Inject(false)]
        private EquipService es;
        [Inject(false)]
        private  Assets.Src.SG.System.ItemService mIS;

        /// <summary>
        /// Set only by UpdateInfo and read by the button handlers.
        /// </summary>
        private Goods chip;

        public ChipCheckdInfoPresenter() : base()
        {


        }


        public void UpdateInfo(Goods chip)
        {
            this.chip = chip;
            viewData.Num.Value = CommonExtensions.GetLan("EQUIP_CHIPCHECKEDVIEW_NUM_INFO") + chip.Number;
          
            long unionNum = 0;
            // Only the first MULT_EQUIP_CHIP entry is used: its name in its quality color plus a
            // green "*count" is appended on a new line, and its count becomes unionNum. With no
            // such entry, unionNum stays 0 and the description is just DetailDesc.
            string strMulti = chip.DetailDesc;
            IList<Goods> multiList = ps.GetGoodsList(GoodsType.MULT_EQUIP_CHIP);
            if (multiList.IsNotBlank())
            {
                unionNum = multiList[0].Number;
                strMulti = strMulti + "\n" + CommonExtensions.FormatColor(multiList[0].Name, Qualitys.GetColor(multiList[0].Quality)) + CommonExtensions.FormatColor("*" + unionNum, UnityEngine.Color.green);
            }
            viewData.Desc.Value = strMulti;

            // A chip of type MULT_EQUIP_CHIP gets no action buttons. Any other chip always shows
            // decompose, plus exactly one of compose or gain.
            if (chip.GoodsType == Server.Enum.GoodsType.MULT_EQUIP_CHIP)
            {
                viewData.ShowComposeBtn.Value = false;
                viewData.ShowGainBtn.Value = false;
                viewData.ShowDecomposeBtn.Value = false;
            }
            else
            {
                viewData.ShowDecomposeBtn.Value = true;
                // Division binds before addition, so the test is the player's own chips plus
                // unionNum / EquipChipConversion. Example: Number 7, unionNum 6 and conversion 2
                // give 7 + 3 = 10, so with ComposeNeedNum 10 the compose button shows; with Number
                // 6 the total is 9 and the gain button shows instead.
                if ( chip.Number + unionNum / chip.Model.EquipChipConversion >= chip.ComposeNeedNum)
                {
                    viewData.ShowComposeBtn.Value = true;
                    viewData.ShowGainBtn.Value = false;
                }
                else
                {
                    viewData.ShowComposeBtn.Value = false;
                    viewData.ShowGainBtn.Value = true;

                }
            }

            viewData.Chip.ItemGrid.SetItemID(chip.ItemID);

            viewData.Chip.Name.Value = CommonExtensions.FormatColor(chip.Name, Qualitys.GetColor(chip.Quality));
            viewData.Chip.ItemGrid.SetBgNameByQuality(chip.Quality);
            viewData.Chip.ItemGrid.HasRightDesc.Value = true;
            // The right label reads ExtraDesc*Number, or only the number when ExtraDesc is blank.
            string strNum = chip.ExtraDesc + "*" + chip.Number;
            if (chip.ExtraDesc.IsBlank())
            {
                strNum = chip.Number.ToString();
            }
            viewData.Chip.ItemGrid.RightDesc.Value = strNum;

        }

        public void DecomposeChip()
        {
           
            // The chip is wrapped in a one-item list for the decompose info view.
            List<Item> decomposeList = new List<Item>();
            decomposeList.Add(chip);

            ViewFacade.OpenEquipDecomposeInfo(decomposeList, false);
        }

        public void Compose()
        {
            // When the player's own chips fall short, a confirm box runs the compose action;
            // otherwise compose runs directly. Both paths resolve ComposeAlias to an item ID
            // through ItemService.
            if (chip.Number < chip.ComposeNeedNum)
            {
                Action action = () =>
                 {
                   es.ComposeEquip(mIS.AliasToItemID(chip.ComposeAlias));
                 };
                string strComposeInfo = Assets.Src.Core.Common.Local.Ins["EQUIP_CHIPCHECKEDVIEW_COMPOSE_INFO"];
                // Shortfall times conversion rate: ComposeNeedNum 10, Number 7 and conversion 2
                // give 3 × 2 = 6, which is formatted into the localized prompt.
                long num = (chip.ComposeNeedNum - chip.Number)* chip.Model.EquipChipConversion;
                ViewFacade.OpenNormalConfirmBox(strComposeInfo.Formatx(num), action, null, true, ConfirmBoxNotPromptType.EMPTY);
            }
            else
            {
                es.ComposeEquip(mIS.AliasToItemID(chip.ComposeAlias));
            }
          
        }

        public void GainChip()
        {
            ViewFacade.OpenEquipCampaignMap();
        }


    }
}
