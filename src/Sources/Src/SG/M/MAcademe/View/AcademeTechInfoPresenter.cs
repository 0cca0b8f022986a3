/*
 * Fills the tech detail popup's view data for one tech. It fetches the tech from the academe
 * service and checks its upgrade action with the current level. It then writes the name with
 * level, the formatted research time, the effect text and the action result, and sets the orange
 * quality background.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MAcademe.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MAcademe.View
{
    class AcademeTechInfoPresenter : Presenter
    {
        [Inject]
        private AcademeTechInfoViewData mViewData;

        [Inject]
        private ItemService mItemService;

        [Inject]
        private AcademeService mAcademeService;

        public void InitData(int itemID,string buildingName)
        {
            var tech = mAcademeService.GetTech(itemID);
            var actionResult = mItemService.TryToDoAction((LocalAction)1103001000, tech,
                                                          new Dictionary<string, object>
                                                              {
                                                                  {"level",tech.Level}
                                                              });
            mViewData.SetItemID(itemID);
            // The name and the formatted level are joined with one blank, and CD is shown in day,
            // hour, minute and second units.
            mViewData.Name.Value = tech.Name.AppendBlank(1).Append(tech.Level.FormatLevel());
            mViewData.TimeDesc.Value = tech.CD.FormatTimeSpan(false, "d", "h", "m", "s");
            mViewData.EffectDesc.Value = tech.EffectDesc;
            mViewData.ActionResultVD.Update(actionResult);
            mViewData.SetBgNameByQuality(Quality.ORANGE);
        }
    }
}
