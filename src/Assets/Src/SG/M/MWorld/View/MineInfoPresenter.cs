/*
 * Drives the mine info pop-up. OnViewLoaded stores the MinePlace in mMinePlace and fills
 * MineInfoViewData from it. Each action reads that stored mine: MarkMine switches to the mark
 * pop-up, and CheckMine asks for confirmation before requesting reconnaissance. AttackMine either
 * offers an energy purchase or closes and opens troop dispatch.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.M.MPlayer.Domain;
    using Assets.Src.SG.M.MResources;
    using Assets.Src.SG.M.MWorld.Domain;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Domain;
    using FF.IOC.Injection;
    using global::System;

    class MineInfoPresenter : Presenter
    {
        [Inject(false)]
        private MineInfoViewData mViewData;

        [Inject(false)]
        private ItemService mItemService;

        [Inject(false)]
        private WorldService mWorldService;

        [Inject(false)]
        private ResourcesService mResService;

        private MinePlace mMinePlace;

        public MineInfoPresenter()
        {
        }

        public override void OnViewLoaded(object[] args)
        {
            // Expects args as a MinePlace followed by a string prefix for the displayed name.
            mMinePlace = (MinePlace)args[0];
            string placePrefix = (string)args[1];
            mViewData.MinePlace.Value = mMinePlace;
            mViewData.ImageName.Value = mMinePlace.ImageName;
            // The name is built in three parts: the prefix, the level template filled with level,
            // name and formatted level, then the position template filled with column and row.
            mViewData.Name.Value = placePrefix + FFExtensions.Formatx(CommonExtensions.GetLan("WORLD_LEVEL_INFO_DESC"), mMinePlace.Level, mMinePlace.Name, CommonExtensions.FormatLevel(mMinePlace.Level))
                + FFExtensions.Formatx(CommonExtensions.GetLan("WORLD_POS_INFO_DESC"), mMinePlace.Position.Col, mMinePlace.Position.Row);
            mViewData.EffDesc.Value = mMinePlace.EffDesc;
        }

        public void MarkMine()
        {
            // The info pop-up closes before the mark pop-up opens with the same mine.
            CloseView();
            ViewFacade.OpenMarkInfo(mMinePlace);
        }

        public void CheckMine()
        {
            // Runs only if the player confirms the prompt. It closes the pop-up and sends the
            // reconnaissance request for this mine's ID.
            Action con = () =>
                {
                    CloseView();
                    mWorldService.ReconnoitreMine(mMinePlace.ID);
                };

            // The first cost of the reconnoitre action supplies the amount and item name for the
            // prompt text. Here the demand is used only for that message.
            DemandResult energyDemand = mItemService.TryToDoAction(Assets.Src.Core.Framework.Domain.LocalAction.WORLD_MINE_RECONNOITRE_NORMAL, mMinePlace.Model).GetFirstCostDemandResult();
            ViewFacade.OpenNormalConfirmBox(
                FFExtensions.Formatx(CommonExtensions.GetLan("WORLD_RECONNOITRE_TIP"), energyDemand.ExpectValue, energyDemand.Model.Name),
                con);
        }

        public void AttackMine(MinePlace mine)
        {
            DemandResult energyDemand = mItemService.TryToDoAction(Assets.Src.Core.Framework.Domain.LocalAction.WORLD_MINE_SEND_NORMAL, mMinePlace.Model).GetFirstCostDemandResult();
            // When the energy cost is not met, a purchase of one energy is offered and the method
            // returns. The info pop-up stays open and no troop screen opens.
            if (!energyDemand.Satisfied)
            {
                mResService.BuyResource(ResourcesType.ENERGY, 1, false);
                return;
            }

            CloseView();
            // The troop target starts from the player's own position. Its description is filled
            // with the mine's name, column and row.
            ViewFacade.OpenTroop(
                TroopTarget.CreateTroopTargetForMine(mine, mWorldService.MyPosition, FFExtensions.Formatx(CommonExtensions.GetLan("TROOP_ATTACK_TARGET_DESC"), mine.Name, mine.Position.Col, mine.Position.Row)));
        }
    }
}
