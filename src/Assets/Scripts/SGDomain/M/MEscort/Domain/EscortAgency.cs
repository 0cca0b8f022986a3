/*
 * Holds the state of one escort agency: the helper quality list, the current escort car item ID
 * and a set of gains keyed by item ID. The gain set is filled once in the constructor from the
 * gain models. Update(EscortAgencyDTO) then refreshes the qualities, the car ID and each listed
 * gain, in that order, but never adds or removes gains.
 */
using SLua;
using System.Collections.Generic;
using System.Linq;
using FF;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MCommon.PlayerInfo.Domain;

namespace Assets.Src.SG.M.MEscort.Domain
{
    /// <summary>
    /// 护送代理
    /// </summary>
    class EscortAgency : BasicItem<EscortAgencyModel>
    {
        /// <summary>
        /// Keyed by each gain's GetKey, which is its item ID, so GetGain and Update(EscortGainDTO)
        /// find gains by item ID.
        /// </summary>
        private DataSet<long, EscortGain> gainSet;

        /// <summary>
        /// 护送代理构造 
        /// </summary>
        public EscortAgency(EscortAgencyModel model, IList<EscortGainModel> gainModelList) : base(model)
        {
            // Created here so that IsSetHelp can be read on a fresh agency before any Update.
            HelpQualities = new List<int>();
            gainSet = new DataSet<long, EscortGain>();
            gainModelList.Stream().ForEach(i => {
                gainSet.AddData(new EscortGain(i));
            });
        }

        /// <summary>
        /// 更新数据 
        /// </summary>
        public void Update(EscortAgencyDTO dto)
        {
            Update(dto.qualities);
            UpdateCarItemID(dto.escortCarItemID);
            dto.gains.Stream().ForEach(i =>
            {
                Update(i);
            });
        }

        /// <summary>
        /// 更新助力品质数据
        /// </summary>
        public void Update(IntListDTO qualities)
        {
            // Clearing empties the list object that callers may already hold; when qualities is
            // null the property keeps that emptied list, so IsSetHelp becomes false.
            HelpQualities.Clear();
            if(qualities.IsNotNull())
            { 
                // Points the property at a new list copied from the DTO values instead of
                // refilling the old one.
                HelpQualities = qualities.values.Stream().ToList();
            }
        }

        /// <summary>
        /// 更新数据 
        /// </summary>
        public void Update(EscortGainDTO dto)
        {
            // A gain DTO whose item ID was not among the constructor's gain models is ignored.
            if (gainSet.HasData(dto.itemID))
            {
                gainSet.GetData(dto.itemID).Update(dto);
            }
        }

        /// <summary>
        /// 更新护送车物品标识 
        /// </summary>
		public void UpdateCarItemID(int carItemID)
        {
            CarItemID = carItemID;
        }

        /// <summary>
        /// 获取获得物品列表
        /// </summary>
        public FF.Common.Stream.Stream<EscortGain> GainStream
        {
            get { return gainSet.Stream; }
        }

        /// <summary>
        /// 获取获得物品
        /// </summary>
        public EscortGain GetGain(int itemID)
        {
            return gainSet.GetData(itemID);
        }

        //护送车物品标识
        public int CarItemID { get; private set; }

        /// <summary>
        /// 是否存在护送车 
        /// </summary>
		public bool HasCar
        {
            // Zero or a negative ID means there is no car; after UpdateCarItemID(0), HasCar is
            // false.
            get { return CarItemID > 0; }
        }

        /// <summary>
        /// 是否已经设置助力品质
        /// </summary>
        public bool IsSetHelp
        {
            get
            {
                return HelpQualities.IsNotBlank();
            }
        }

        /// <summary>
        /// 拥有者助力品质列表 
        /// </summary>
        public IList<int> HelpQualities { get; private set; }

        /// <summary>
        /// 标识
        /// </summary>
        public override long ID
        {
            get { return ItemID; }
        }
    }
}
