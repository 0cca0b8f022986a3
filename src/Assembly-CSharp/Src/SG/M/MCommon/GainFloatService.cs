/*
 * Turns server push messages about gains into floating icon-and-text notices, and queues goods-use
 * results so that high-quality general cards open a gain view one at a time. Start reads two
 * localized comma lists into sets: action IDs whose gains are not floated, and item IDs whose
 * notices also carry the item name. It then registers the push handlers and an enter-game handler.
 * Every gain push goes to Float(action, itemID, amount), which drops excluded actions, and then to
 * Float(itemID, amount), which drops amounts that are not positive and builds the FloatInfo.
 * Goods-use pushes share goodsUseDTOList and gainGeneralViewID with DoOnPushGoodsUsed, and the
 * view ID gates that queue.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Float.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MResources.Domain;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MCommon.Base;
using FF.Common.Stream;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MCommon
{
    internal class GainFloatService : BasicService
    {
        [Inject]
        FloatService mFS;

        [Inject]
        Src.SG.System.ItemService mIS;

        [Inject]
        Src.SG.System.SystemEventGroup mSEG;

        [Inject]
        Src.SG.M.MResources.ResourcesService mRS;

        [Inject]
        Src.SG.M.MPlayer.PlayerService mPS;

        [Inject]
        SGViewFacade ViewFacade;

        [Inject]
        Src.SG.System.ViewService ViewService;

        /// <summary>
        /// Screen position given to every floated notice; nothing here changes it after this
        /// initializer.
        /// </summary>
        FloatPosition pos = FloatPosition.MIDDLE;

        /// <summary>
        /// Action IDs whose gains are suppressed, filled from FLOAT_EXCEPTION_ACTION_ID in Start,
        /// so the push handlers depend on Start having run.
        /// </summary>
        HashSet<int> actionSet;
        /// <summary>
        /// Item IDs whose notice also shows the item name, filled from FLOAT_EXCEPTION_ITEMID in
        /// Start.
        /// </summary>
        HashSet<int> itemIDset;

        /// <summary>
        /// First-in, first-out queue of goods-use results waiting for the gain view;
        /// OnPushGoodsUsed appends to it and DoOnPushGoodsUsed drains it from index 0.
        /// </summary>
        IList<GoodsUseDTO> goodsUseDTOList = new List<GoodsUseDTO>();
        /// <summary>
        /// ID of the open gain-general view, or 0 when none is open; a nonzero value means a run is
        /// already waiting on a view, so new pushes only enqueue.
        /// </summary>
        int gainGeneralViewID;
        protected override global::System.Collections.Generic.IEnumerator<Yieldable> Start()
        {
            // Every comma-separated entry must parse as an integer, since Convert.ToInt32 throws
            // otherwise; duplicate entries collapse in the set.
            actionSet = CommonExtensions
                .GetLan("FLOAT_EXCEPTION_ACTION_ID")
                .Split(',')
                .Stream()
                .Map(Convert.ToInt32)
                .ToSet();

            itemIDset = CommonExtensions
                .GetLan("FLOAT_EXCEPTION_ITEMID")
                .Split(',')
                .Stream()
                .Map(Convert.ToInt32)
                .ToSet();

            ListenPush<SoldierAlterDTO>(SoldierAlterDTO._DTOID_, OnPushSoldierAlter);
            ListenPush<GoodsAlterDTO>(GoodsAlterDTO._DTOID_, OnPushGoodsAlter);
            ListenPush<ResourcesAlterDTO>(ResourcesAlterDTO._DTOID_, OnPushResourcesAlter);
            ListenPush<EquipReceiveDTO>(EquipReceiveDTO._DTOID_, OnPushEquipReceive);
            ListenPush<GeneralReceiveDTO>(GeneralReceiveDTO._DTOID_, OnPushGeneralReceive);
            ListenPush<PlayerExpAlterDTO>(PlayerExpAlterDTO._DTOID_, OnPushPlayerExpAlter);
            ListenPush<ExploitAlterDTO>(ExploitAlterDTO._DTOID_, OnPushExploitAlter);
            ListenPush<GoodsUseDTO>(GoodsUseDTO._DTOID_, OnPushGoodsUsed);
            // On entering the game, floats any growth since the saved per-player values. A stored
            // '<name>_NUMBER' of 100 and a current Number of 150 float '+50'. Missing keys and
            // unchanged or lower values float nothing. These floats call Float(itemID, amount)
            // directly, so the action exclusion set does not apply.
            mSEG.onEnterGame.AddHandler(() =>
            {
                CommonExtensions
                .SplitByChar(CommonExtensions.GetLan("RESOURCE_NEED_FLOAT_LIST"), ',')
                .Stream()
                .ForEach(i =>
                {
                    var key = i + "_NUMBER";
                    if (PrefStore.ForPlayer().GetPref(key).IsNotNull())
                    {
                        // Each list entry must match a ResourcesType name for the enum conversion.
                        var res = mRS.GetResource(i.ToEnum<ResourcesType>());
                        var oldNum = (long)PrefStore.ForPlayer()[key];
                        var newNum = res.Number;
                        if (newNum > oldNum)
                        {
                            Float(res.ItemID, newNum - oldNum);
                        }
                    }
                });

                // Prestige experience is compared the same way and shown under the EXPLOIT_EXP
                // item ID.
                if (PrefStore.ForPlayer().GetPref("PRESTIGE_NUMBER").IsNotNull())
                {
                    var oldNum = (long)PrefStore.ForPlayer()["PRESTIGE_NUMBER"];
                    var newNum = mPS.Prestige.Exp;
                    if (newNum > oldNum)
                    {
                        Float(((int)SGItemType.EXPLOIT_EXP), newNum - oldNum);
                    }
                }

            }, 0, true);
            yield break;
        }

        protected override void Stop()
        {
        }

        /// <summary>
        /// Enqueues first and starts a run only when no gain view is open. A push that arrives
        /// while a view is shown is picked up by the run that resumes after that view exits.
        /// </summary>
        void OnPushGoodsUsed(GoodsUseDTO dto)
        {
            goodsUseDTOList.Add(dto);
            if (gainGeneralViewID == 0)
            {
                DoOnPushGoodsUsed().RunAsJob();
            }
        }

        /// <summary>
        /// Processes at most one queued DTO per call, then starts itself again as a new job after
        /// its view exits, so cards show strictly one after another. A dequeued DTO ends the run
        /// without any view if it has no useGoods, has an unknown model, is not a GENERAL_CARD, or
        /// has a quality below COMMON_GAIN_GENERAL_MIN_QUALITY. Later entries then stay queued
        /// until the next push starts a run.
        /// </summary>
        global::System.Collections.Generic.IEnumerator<Yieldable> DoOnPushGoodsUsed()
        {
            // Taken if a view is still open when the run starts: wait for it to exit, clear the
            // ID, then restart.
            if (gainGeneralViewID > 0)
            {
                yield return ViewService.WaitViewState(gainGeneralViewID, ViewState.EXITED).RunAsJob();
                gainGeneralViewID = 0;
                DoOnPushGoodsUsed().RunAsJob();
            }
            else
            {
                if (goodsUseDTOList.IsNotBlank())
                {
                    var dto = goodsUseDTOList[0];
                    goodsUseDTOList.RemoveAt(0);

                    if (dto.useGoods.IsNotNull())
                    {
                        var model = mIS.GetItemModel<GoodsModel>(dto.useGoods.itemID);
                        if (model.IsNotNull() && model.GoodsType == GoodsType.GENERAL_CARD && ((int)model.Quality) >= ((int)Local.Ins["COMMON_GAIN_GENERAL_MIN_QUALITY"]))
                        {
                            // Setting the ID before the wait stops OnPushGoodsUsed from starting a
                            // second run. Clearing it afterwards reopens the gate before the next
                            // run begins.
                            gainGeneralViewID = ViewFacade.OpenGainGeneral(dto);
                            yield return ViewService.WaitViewState(gainGeneralViewID, ViewState.EXITED).RunAsJob();
                            gainGeneralViewID = 0;
                            DoOnPushGoodsUsed().RunAsJob();
                        }
                    }
                }
            }
        }

        void OnPushExploitAlter(ExploitAlterDTO dto)
        {
            Float(dto.action, ((int)SGItemType.EXPLOIT_EXP), dto.alterNum);
        }

        void OnPushPlayerExpAlter(PlayerExpAlterDTO dto)
        {
            Float(dto.action, ((int)SGItemType.PLAYER_EXP), dto.recvNum);
        }

        void OnPushGeneralReceive(GeneralReceiveDTO dto)
        {
            Float(dto.action, dto.general.itemID, 1);
        }

        /// <summary>
        /// The action is checked once for the whole list; each equip then floats a count of 1 under
        /// its own item ID.
        /// </summary>
        void OnPushEquipReceive(EquipReceiveDTO dto)
        {
            if (!actionSet.Contains(dto.action))
            {
                dto.equipList.equips.Stream().ForEach(equipDTO =>
                {
                    Float(dto.action, equipDTO.itemID, 1);
                });
            }
        }

        /// <summary>
        /// The alter may be negative; Float drops amounts that are not above 0.
        /// </summary>
        void OnPushResourcesAlter(ResourcesAlterDTO dto)
        {
            Float(dto.alterActionID, dto.itemID, dto.alter);
        }

        /// <summary>
        /// Only changes flagged positive float, and the amount must still be above 0.
        /// </summary>
        void OnPushGoodsAlter(GoodsAlterDTO dto)
        {
            if (dto.positive)
            {
                Float(dto.action, dto.itemID, dto.alterNum);
            }
        }

        /// <summary>
        /// Same rule as goods: only changes flagged positive with an amount above 0 float.
        /// </summary>
        void OnPushSoldierAlter(SoldierAlterDTO dto)
        {
            if (dto.positive)
            {
                Float(dto.action, dto.itemID, dto.alterNum);
            }
        }

        /// <summary>
        /// Gains whose action is in actionSet are dropped; with a set of {5}, action 5 floats
        /// nothing.
        /// </summary>
        void Float(int action, int itemID, long alterNum)
        {
            if (!actionSet.Contains(action))
            {
                Float(itemID, alterNum);
            }
        }

        /// <summary>
        /// Zero or negative amounts float nothing. Item 1001 gaining 5 builds an icon named '1001'
        /// with the text '+5', and the item name is added only when 1001 is in itemIDset.
        /// </summary>
        void Float(int itemID, long alterNum)
        {
            if (alterNum > 0)
            {
                var floatInfo = new FloatInfo();
                floatInfo.FloatType = FloatType.ICON_AND_WORD;
                floatInfo.PosType = pos;
                floatInfo.IconName = itemID + "";
                floatInfo.Desc = "+" + alterNum;
                if (itemIDset.Contains(itemID))
                {
                    floatInfo.ItemName = mIS.GetItemModel<Src.Core.Framework.Domain.ItemModel>(itemID).Name;
                }
                mFS.Float(floatInfo);
            }
        }

        void TestGoodsUseDTO()
        {
            var dto = new GoodsUseDTO();
            dto.useGoods = new GoodsDTO()
            {
                itemID = 1055450001,
                number = 1
            };
            dto.goods = new List<GoodsDTO>();

            dto.goods.Add(new GoodsDTO()
            {
                itemID = 1055400001,
                number = 5
            });

            dto.goods.Add(new GoodsDTO()
            {
                itemID = 1089000101,
                number = 1
            });
            OnPushGoodsUsed(dto);
        }
    }
}
