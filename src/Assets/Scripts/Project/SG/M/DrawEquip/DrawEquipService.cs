/*
 * Manages the equipment treasure-box draw feature. Once the system signals boot finish, InitData
 * builds a DrawEquipBox for each box type listed under a localization key, fills in each box's
 * quality list and gap from Lua, and then applies the server's box state from the game DTO.
 * DrawEquip decides how a box is paid for and either opens it at once or after a resource-cost
 * popup. The open request runs as a job; a successful reply replaces AwardList, updates the box
 * and fires OnTreasureFinish. The service also counts the available free draws for the function
 * prompt badge.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MDrawEquip.Domain;
using Assets.Src.SG.M.MDrawEquip.View;
using Assets.Src.SG.M.MEquip.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MTreasure;
using Assets.Src.SG.M.MTreasure.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Common;
using FF.Common.Stream;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MDrawEquip {
    class DrawEquipService : Service, FuncPromptProvider {

        [Inject]
        TreasureBoxRemoteService mTreasureBoxRS;

        [Inject]
        ItemService mItemService;

        [Inject]
        TreasureService mTreasureService;

        [Inject]
        TreasureEventGroup mEventGroup;

        [Inject]
        SystemEventGroup mSEG;

        [Inject]
        GameDTOHolder gameDTOHolder;

        [Inject]
        SGViewFacade ViewFacade;

        [Inject]
        ResourcesService mResService;

        [Inject]
        PackagesService mPackageService;

        public IList<Award> AwardList
        {
            get;
            private set;
        }

        /// <summary>
        /// Keyed by box type and created in InitData, so GetBox, BoxStream and DrawEquip depend on
        /// boot having finished first.
        /// </summary>
        DataSet<TreasureBoxType, DrawEquipBox> boxSet;

        IList<TreasureBoxModel> mTreasureBoxModelList;
        /// <summary>
        /// Fetched from the item service on first read and cached after that, so later reads do not
        /// query again.
        /// </summary>
        IList<TreasureBoxModel> TreasureBoxModelList
        {
            get
            {
                if (mTreasureBoxModelList.IsNull())
                {
                    mTreasureBoxModelList = mItemService.GetItemModels<TreasureBoxModel>(SGItemType.TREASURE_BOX, null);
                }
                return mTreasureBoxModelList;
            }
        }

        IEnumerator<Yieldable> Assets.Src.Core.Framework.Service.Start()
        {
            // Loading is deferred to a job that starts when the boot-finish event fires; Start
            // itself returns at once.
            mSEG.onBootFinish.AddHandler(() => CommonExtensions.RunAsJob(InitData()));
            yield break;
        }
        IEnumerator<Yieldable>InitData()
        {
            boxSet = new DataSet<TreasureBoxType, DrawEquipBox>();
            Stream<TreasureBoxType> typeStream = CommonExtensions.GetLan("DRAW_EQUIP_TREASURE_TYPE_LIST")
                .SplitByChar(',')
                .Stream()
                .Map(CommonExtensions.ToEnum<TreasureBoxType>)
                .Peek((TreasureBoxType type) => {
                    boxSet.AddData(new DrawEquipBox(mTreasureService.GetModel(type)));
                    GetBox(type).UpdateQualityList(GetQualityList(type), GetQualityGap(type));
                });
            // Enumerating the stream creates each box and sets its qualities, pausing one frame
            // per type so a long list is spread across frames.
            foreach (TreasureBoxType boxType in typeStream)
            {
                yield return null;
            }
            TreasureBoxListDTO dto = gameDTOHolder.GameDTO.treasureList;
            // Server state is applied only after every configured box exists, because GetBox is
            // looked up by the DTO's boxType.
            if (dto.IsNotNull())
            {
                dto.boxList.ForEach((boxDTO) =>{
                    GetBox((TreasureBoxType)boxDTO.boxType).UpdateBox(boxDTO);
                });
            }
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.DRAW_EQUIP);
            // Empty until the first successful draw replaces it.
            AwardList = new List<Award>();
        }
        /// <summary>
        /// Runs a Lua snippet taken from a localization key with the box type name as "type", then
        /// parses the comma-separated result into Quality values.
        /// </summary>
        IList<Quality> GetQualityList(TreasureBoxType type)
        {
            string func = CommonExtensions.GetLan("DRAW_EQUIP_BOX_TYPE_EQUIP_QUALITY_LIST");
            return LuaUtils.RunFx<string>(func, new Dictionary<string, object>{
                {"type", type.GetName()}       
            }, false).ToEnums<Quality>(',');
        }
        int GetQualityGap(TreasureBoxType type)
        {
            string func = CommonExtensions.GetLan("DRAW_EQUIP_BOX_TYPE_EQUIP_QUALITY_GAP");
            return LuaUtils.RunFxGetInt(func, new Dictionary<string, object>{
                {"type", type.GetName()}       
            }, false);
        }
        public DrawEquipBox GetBox(TreasureBoxType type)
        {
            return boxSet.GetData(type);
        }
        public Stream<DrawEquipBox> BoxStream
        {
            get
            {
                return boxSet.Stream;
            }
        }
        /// <summary>
        /// Reads the configured limit for a single draw and casts it to int.
        /// </summary>
        public int GetMaxDrawTime()
        {
            return (int)Local.Ins["DRAW_EQUIP_DRAW_ONCE_MAX_TIME_NUM"];
        }
        public void DrawEquip(TreasureBoxType type, OpenTreasureType openType)
        {
            // A paid single open is downgraded to a cheaper method when one is available. If the
            // box's time resource is present, the open becomes free. Otherwise, if at least one
            // cost good is held, it becomes a goods open. Free access is checked first.
            if (openType == OpenTreasureType.EQUIP_TREASURE_SYCEE_OPEN)
            {
                if (mResService.HasResourceNum(GetBox(type).Model.CostTimeResType))
                {
                    openType = OpenTreasureType.EQUIP_TREASURE_FREE_OPEN;
                }else if(mPackageService.GetGoodsNum(GetBox(type).Model.CostGoodsAlias) > 0)
                {
                    openType = OpenTreasureType.EQUIP_TREASURE_GOODS_OPEN;
                }
            }
            if (openType.IsIn(OpenTreasureType.EQUIP_TREASURE_FREE_OPEN, OpenTreasureType.EQUIP_TREASURE_GOODS_OPEN))
            {
                OpenEquipTreasure(type, openType);
            }
            else
            {
                // Any other open type asks the player to confirm a resource cost. For example,
                // EQUIP_TREASURE_MORE_OPEN uses BuyMoreTimeCostResNum, while any other open uses
                // BuyCostResNum. The open runs only if the popup callback fires.
                int needResNum = GetBox(type).Model.BuyCostResNum;
                if (openType == OpenTreasureType.EQUIP_TREASURE_MORE_OPEN)
                {
                    needResNum = GetBox(type).Model.BuyMoreTimeCostResNum;
                }
                ViewFacade.OpenResCostPopUp(GetBox(type).Model.BuyCostResType, needResNum,
                                  () =>
                                  {
                                      OpenEquipTreasure(type, openType);
                                  });
            }
        }
        void OpenEquipTreasure(TreasureBoxType type, OpenTreasureType openType)
        {
            JobCenter.Ins.RunJob(DoOpenEquipTreasure(type, openType));
        }

        /// <summary>
        /// Waits on the server result. On failure nothing changes. On success the awards are mapped
        /// through the item service, the box is updated from boxInfo, and listeners are told which
        /// type finished, in that order, so handlers see the new state.
        /// </summary>
        IEnumerator<Yieldable> DoOpenEquipTreasure(TreasureBoxType type, OpenTreasureType openType)
        {
            Assets.Src.SG.System.ServerService.ServerResult result = mTreasureBoxRS.OpenEquipTreasure((int)type, (int)openType);
            yield return result;
            if (result.Succeed)
            {
                EquipTreasureAwardDTO dto = result.Response.GetBody<EquipTreasureAwardDTO>();
                AwardList = dto.awardList.MapToList<AwardDTO, Award>((adto) => mItemService.CreateAward(adto));
                boxSet.GetData(type).UpdateBox(dto.boxInfo);
                mEventGroup.OnTreasureFinish.Trigger(this, type);
            }
        }

        void Service.Stop()
        {
            
        }
        /// <summary>
        /// Returns zero for any prompt type other than DRAW_EQUIP. Otherwise it sums, over boxes
        /// that are not treasure-system boxes and that have a time cost resource, the resource
        /// count plus the cost goods count. For example, one free time plus two goods adds 3.
        /// </summary>
        public int GetFuncPromptValue(FuncPromptType type)
        {
            int count = 0;
            if (type == FuncPromptType.DRAW_EQUIP)
            {
                for (int i = 0; i < TreasureBoxModelList.Count; i++)
                {
                    TreasureBoxModel m = TreasureBoxModelList[i];
                    if (!m.IsTreasureSys && m.HasCostTimeResType) count += (mResService.GetResourceNum(m.CostTimeResType) + mPackageService.GetGoodsNum(m.CostGoodsAlias)).ToInt();
                }
            }
            return count;
        }
    }
}
