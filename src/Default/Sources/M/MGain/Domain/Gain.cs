/*
 * Domain wrapper around a GainModel. It exposes the model's item ID, gain type, description and
 * shop goods ID list, plus a mutable cooldown trigger.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Domain;
namespace Assets.Src.SG.M.MGain.Domain {
    class Gain : BasicItem<GainModel> {
        public Gain(GainModel model) : base(model) {
        }

        public override long ID { get { return Model.ItemID; } }

        /// <summary>
        /// Null until GainService attaches a trigger on the first DTO for this gain; callers check
        /// IsNotNull before using it.
        /// </summary>
        public TimeTrigger TimeTrigger { get; set; }

        public GainType Type { get { return Model.GainType; } }

        public string DetailDesc { get { return Model.DetailDesc; } }
        
        public string ShopGoodsItemIDs {get { return Model.ShopGoodsItemIDs; }}

    }
}
