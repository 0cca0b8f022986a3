/*
 * A player's avatar head: it pairs a static HeadModel record with a mutable opened flag.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MOptions.Domain
{
    /// <summary>
    /// The only way to change the opened flag is the explicit HeadInner interface, reached through
    /// Inner.
    /// </summary>
    internal class Head : BasicItem<HeadModel>, HeadInner
    {
        private bool mOpened;

        public override long ID
        {
            get { return ItemID; }
        }

        public HeadInner Inner
        {
            get 
            {
                return this; 
            }
        }

        public bool Opened
        {
            get { return mOpened; }
        }

        public Head(HeadModel model)
            : base(model)
        {
            // Every head starts closed. OptionsService opens it when the server lists its ID.
            mOpened = false;
        }

        void HeadInner.UpdateState(bool opened)
        {
            mOpened = opened;
        }
    }
}
