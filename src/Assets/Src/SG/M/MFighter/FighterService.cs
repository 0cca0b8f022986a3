/*
 * Resolves an item ID to a Fighter according to its item type. Soldiers come from the barracks
 * service. Generals come from the general service when the player has them; otherwise one is built
 * from its item model, with skills attached from the model data. Any other type yields null. Start
 * and Stop do nothing.
 */
using Assets.Src.SG.System;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MBarracks;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.Server;
using FF.Worker;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MGeneral;

namespace Assets.Src.SG.M.MFighter {
	class FighterService: Service {
		[Inject(false)]
        private BarracksService mBarracksService;

		[Inject(false)]
		private GeneralService mGeneralService;

		[Inject(false)]
		private ItemService mItemService;

		public FighterService() {
		}

		public Fighter GetFighter(int itemID) {
			SGItemType type = SGItemTypes.ForItemID(itemID);
			if(type == SGItemType.SOLDIER) {
				return mBarracksService.GetSoldier(itemID);
			}else if(type == SGItemType.GENERAL) {
				General general = null;
				if(mGeneralService.HasGeneral(itemID)) {
					general = mGeneralService.GetGeneral(itemID);
				}else {
					// A general the player does not have is built from its item model, so each
					// call returns a new General instance.
					GeneralModel model = mItemService.GetItemModel<GeneralModel>(itemID);
					general = new General(model);
					// Each skill info gives the alias used to load the skill model, plus the
					// unlock text and level copied onto the skill before it is added.
					foreach(GeneralSkillInfo info in general.Model.SkillInfoList) {
						GeneralSkill skill = new GeneralSkill(mItemService.GetItemModel<MSkill.Domain.SkillModel>(info.SkillAlias));
						skill.UnlockDesc = info.UnlockDesc;
						skill.UnlockLevel = info.UnlockLevel;
						general.AddSkill(skill);
					}
				}
				return general;
			}else {
				return null;
			}
		}
		#region Service Implementation

		/// <summary>
		/// Start finishes at once without yielding anything.
		/// </summary>
		IEnumerator<Yieldable> Service.Start() {
			yield break;
		}

		void Service.Stop() {
		}

		#endregion
	}
}
