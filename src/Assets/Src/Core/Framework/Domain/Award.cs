/*
 * Represents an amount of one item model with immutable values, keyed by the item's ID. Scaling
 * and adding return new awards rather than changing this one, and item ID, alias and quality are
 * read through the model.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;
using SLua;

namespace Assets.Src.Core.Framework.Domain
{
    /// <summary>
    /// 奖励
    /// </summary>
    public class Award : Keyable<int>
    {
        long mNum;
        ItemModel mModel;

        public Award(ItemModel model, long number)
        {
            this.mModel = model; mNum = number;
        }

        /// <summary>
        /// Both operations read Num rather than mNum, so a subclass overriding Num affects the
        /// result. For example, a Num of 5 multiplied by 3 gives a new award of 15.
        /// </summary>
        public Award MulNumber(long mulMember)
        {
            var award = new Award(mModel, this.Num * mulMember);
            return award;
        }

        public Award Add(Award other)
        {
            // Only other.Num is read, so the result keeps this award's model.
            var award = new Award(mModel, this.Num + other.Num);
            return award;
        }

        public virtual long Num { get { return mNum; } }
        public int ItemID { get { return Model.ItemID; } }
        public string Alias { get { return Model.Alias; } }
        public ItemModel Model { get { return mModel; } }

        public Quality Quality
        {
            get { return Model.GetQuality(); }
        }

        int Keyable<int>.GetKey()
        {
            return ItemID;
        }
    }
}
