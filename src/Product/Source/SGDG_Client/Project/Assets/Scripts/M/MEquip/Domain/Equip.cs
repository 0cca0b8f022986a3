/*
 * Models a piece of equipment. Equip pairs an EquipModel with its own ID and with mutable
 * strengthening level, star level and intensity. Rates come from formula strings stored in the
 * model, which LuaUtils runs with a parameter dictionary: Rate passes the current StrenLevel under
 * "strenLevel", and GetVIPRate passes its argument under "vipLevel". EquipCapInfo keeps
 * per-capacity formula strings that are run with no parameters to produce description text.
 * Enum-typed properties convert their stored strings on each access.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MEquip.Domain
{
    class Equip : BasicItem<EquipModel>
    {
        /// <summary>
        /// The ID comes from the constructor, not from the model, so several Equip objects can wrap
        /// one model and still have different IDs.
        /// </summary>
        private long mID;

        public Equip(EquipModel model, long id) : base(model)
        {
            mID = id;
        }

        public override long ID
        {
            get { return mID; }
        }

        public EquipType EquipType { get { return Model.EquipType; } }

        public Quality Quality { get { return Model.Quality; } }

        public List<EquipCapInfo> CapInfoList { get { return Model.CapInfoList; } }

        public FighterCategory FighterCategory { get { return Model.FighterCategory; } }

        /// <summary>
        /// The rate is recomputed on every read from the current StrenLevel. Changing StrenLevel
        /// therefore changes Rate, and each read runs the formula again.
        /// </summary>
        public float Rate { get { return Model.GetRate(StrenLevel); } }

        public float GetVIPRate(int vipLevel) { return Model.GetVIPRate(vipLevel); }

        public int DegradeStrenLevel { get { return Model.DegradeStrenLevel; } }

        /// <summary>
        /// Set by callers with no range check. Rate reads this value.
        /// </summary>
        public int StrenLevel { get; set; }

        public int StarLevel { get; set; }

        public long Intensity { get; set; }
    }

    [Serializable]
    class EquipCapInfo
    {
        [SerializeField]
        private string type;

        [SerializeField]
        private string strenValueFx;

        [SerializeField]
        private string upgradeStarValueFx;

        public CapacityType Type { get { return type.ToEnum<CapacityType>(); } }

        public string GetStrenValueDesc() { return CountDescValue(strenValueFx); }

        public string GetUpgradeStarValueDesc() { return CountDescValue(upgradeStarValueFx); }

        /// <summary>
        /// Runs the given formula with an empty parameter dictionary, so the formula receives no
        /// inputs from this code.
        /// </summary>
        private string CountDescValue(string fx)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();

            return Core.Common.LuaUtils.RunFx<string>(fx, param, true);
        }

    }

    [Serializable]
    class EquipModel : BasicItemModel
    {
        [SerializeField]
        private string equipType;

        [SerializeField]
        private string quality;

        [SerializeField]
        private string vipRateFx;

        [SerializeField]
        private string rateFx;

        [SerializeField]
        private int degradeStrenLevel;

        [SerializeField]
        private string fighterCategory;

        [SerializeField]
        private string baseCapacityDesc;

        [SerializeField]
        private string desc;

        [SerializeField]
        private List<EquipCapInfo> capInfo;

        public override SGItemType ItemType
        {
            get { return SGItemType.EQUIP; }
        }

        public string Desc { get { return desc; } }

        public string BaseCapacityDesc { get { return baseCapacityDesc; } }

        public EquipType EquipType { get { return equipType.ToEnum<EquipType>(); } }

        public Quality Quality { get { return quality.ToEnum<Quality>(); } }

        public FighterCategory FighterCategory { get { return fighterCategory.ToEnum<FighterCategory>(); } }

        public List<EquipCapInfo> CapInfoList { get { return capInfo; } }

        public int DegradeStrenLevel { get { return degradeStrenLevel; } }

        public float GetVIPRate(int vipLevel) { return CountVIPRateValue(vipLevel); }

        public float GetRate(int strenLevel) { return CountRateValue(strenLevel); }
        
        /// <summary>
        /// Passes the VIP level to the VIP rate formula under the key "vipLevel" and returns the
        /// formula's float result.
        /// </summary>
        private float CountVIPRateValue(int vipLvel)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("vipLevel", vipLvel);

            return Core.Common.LuaUtils.RunFxGetFloat(vipRateFx, param, true);
        }

        /// <summary>
        /// Passes the strengthening level to the rate formula under the key "strenLevel". For
        /// example, Rate with StrenLevel 3 runs rateFx with strenLevel = 3.
        /// </summary>
        private float CountRateValue(int strenLvel)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("strenLevel", strenLvel);

            return Core.Common.LuaUtils.RunFxGetFloat(rateFx, param, true);
        }


        
    }
}
