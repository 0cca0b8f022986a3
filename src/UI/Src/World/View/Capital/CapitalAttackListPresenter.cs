/*
 * Presents the guards of a capital and turns clicks into reconnoitre or raid actions. OnViewLoaded
 * takes the capital and its place from the view arguments and fills CapitalAttackListVD; the later
 * methods read those two fields, so it must run first. Check methods ask ItemService for the
 * reconnoitre cost, show it in a confirm box and send the reconnoitre only if the player says yes.
 * Attack methods check the raid cost and then either open the troop screen with a capital raid
 * target or start an energy purchase. The Player variants act on the first guard in the list.
 */
using System;
using System.Collections.Generic;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackListPresenter : Presenter
    {
        #region inject

        [Inject(false)]
        CapitalAttackListVD mViewData;

        [Inject(false)]
        WorldService mWorldService;

        [Inject(false)]
        SG.System.ItemService mItemService;

        [Inject(false)]
        ResourcesService mResService;

        Domain.Capital mCapital;
        CapitalPlace mCapitalPlace;

        #endregion

        #region implement

        public override void OnViewLoaded(object[] args) 
        {
            // args must hold the Capital at index 0 and its CapitalPlace at index 1.
            mCapital = (Domain.Capital)args[0];
            mCapitalPlace = (CapitalPlace)args[1];
            mViewData.ShowNoStationDesc.Value = !(mCapital.HasGuardList());
            // Both player-level buttons appear only when the capital has a holder; the no-station
            // text appears only when there is no guard list.
            mViewData.ShowCheckBtn.Value = mViewData.ShowAttackBtn.Value = mCapital.HasHolder;
            if (mCapital.HasGuardList())
            {
                mViewData.AttackList.RefreshDataList<CapitalGuard>(mCapital.GetGuardList(), UpdateAttackItemVD);
            }
        }

        #endregion

        void UpdateAttackItemVD(CapitalAttackItemVD vd, CapitalGuard guard)
        {
            vd.Guard.Value = guard;
            vd.HeadIconName.Value = guard.Troop.Head.ToString();
            vd.Name.Value = "WORLD_CAPITAL_ITEM_NAME".GetLan().Formatx(guard.Troop.Name, guard.Troop.Level);
            // For NPC guards, the troop's head and name are replaced by those of the NpcTroopModel
            // looked up by the troop's ItemID; the level still comes from the troop.
            if (guard.IsNPC)
            {
                var model = mItemService.GetItemModel<M.MNpc.Domain.NpcTroopModel>(guard.Troop.ItemID);
                vd.HeadIconName.Value = model.Head;
                vd.Name.Value = "WORLD_CAPITAL_ITEM_NAME".GetLan().Formatx(model.Name, guard.Troop.Level);
            }
            vd.Power.Value = "WORLD_CAPITAL_ITEM_POWER".GetLan().Formatx(guard.Troop.Power.Format_resource());
            // Shares is divided by 100 and rounded to two places, away from zero on a tie, before
            // percent formatting: Shares 1234 gives 12.34.
            vd.HoldDesc.Value = "WORLD_CAPITAL_ITEM_HOLD".GetLan().Formatx(Math.Round((double)(guard.Shares / 100f), 2, MidpointRounding.AwayFromZero).ToString().FormatPercent());
            // NPC rows show the per-row buttons, and player rows show the rank instead.
            vd.ShowBtn.Value = guard.IsNPC;
            vd.ShowRank.Value = !guard.IsNPC;
            vd.Rank.Value = guard.Rank.ToString();
        }

        public void CheckNPC(CapitalGuard guard)
        {
            DoCheck(guard);
        }

        public void CheckPlayer()
        {
            if (mCapital.HasGuardList())
            {
                var guard = mCapital.GetGuardList()[0];
                DoCheck(guard);
            }
            else
            {
                ViewFacade.OpenPrompt("WORLD_CAPITAL_NO_CHECK_TIP".GetLan());
            }            
        }

        void DoCheck(CapitalGuard guard)
        {
            Action yesAction = () =>
            {
                mWorldService.ReconnoitreCapital(mCapital.ItemID, mCapital.LegionID, guard.ItemID);
                CloseView();
            };
            SG.System.Domain.ActionResult actionResult = null;            
            // Player guards pass their troop level under the key troopLevel as extra input to the
            // same reconnoitre action.
            if (guard.IsNPC)
            {
                actionResult = mItemService.TryToDoAction(LocalAction.WORLD_CAPITAL_RECONNOITRE_NORMAL, guard.Model);
            }
            else
            {
                var gains = new Dictionary<string, object>();
                gains["troopLevel"] = guard.Troop.Level;
                actionResult = mItemService.TryToDoAction(LocalAction.WORLD_CAPITAL_RECONNOITRE_NORMAL, guard.Model, gains);
            }
            var cost = actionResult.GetFirstCostDemandResult();
            var confirmStr = "WORLD_CAPITAL_CHECK_TIP".GetLan().Formatx(cost.ExpectValue, cost.Model.Name);
            // The confirm box names the first cost's expected amount and resource. yesAction sends
            // the reconnoitre for this capital, legion and guard and then closes the view.
            ViewFacade.OpenNormalConfirmBox(confirmStr, yesAction, null, true, ConfirmBoxNotPromptType.EMPTY);
        }

        public void AttackNPC(CapitalGuard guard)
        {
            DoAttack(guard);
        }

        public void AttackPlayer()
        {
            var guard = mCapital.GetGuardList()[0];
            DoAttack(guard);
        }

        void DoAttack(CapitalGuard guard)
        {
            var cost = mItemService.TryToDoAction(LocalAction.WORLD_CAPITAL_RAID_BATTLE_START, guard.Model).GetFirstCostDemandResult();
            // If the first raid cost is not met, the view stays open and a purchase of one unit of
            // energy is started instead.
            if (cost.Satisfied)
            {
                CloseView();
                var param = new CapitalAttackParams(mCapital.ItemID, mCapital.LegionID, guard.ItemID);
                var target = TroopTarget.CreateTroopTargetForCapitalRaid(mCapitalPlace, mWorldService.MyPosition, 
                    "TROOP_ATTACK_TARGET_DESC".GetLan().Formatx(mCapitalPlace.Name, mCapitalPlace.Position.Col, mCapitalPlace.Position.Row), param);
                ViewFacade.OpenTroop(target);
            }
            else
            {
                mResService.BuyResource(ResourcesType.ENERGY, 1, false);
            }
        }
    }
}
