/*
 * Runtime soldier-dial item: config from SoldierDialModel plus a list of SoldierDialItem results.
 * The list starts empty, and since the property has no public setter, callers fill it through the
 * returned reference.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;
using FF.Common;

namespace Assets.Src.SG.M.MActivity.Domain.SoldierDial
{
    internal class SoldierDial:BasicItem<SoldierDialModel>
    {
        public SoldierDial(SoldierDialModel model):base(model)
        {
            ItemList = new List<SoldierDialItem>();
        }

        public IList<SoldierDialItem> ItemList { get; private set; }

        public override long ID
        {
            get { return ItemID; }
        }
    }
}
