/*
 * Holds one imperial award marker as an item ID and a 2D position, both starting at zero.
 */
namespace Assets.Src.SG.M.MWorld
{
    using Assets.Src.Core.Framework;
    using FF.Event.Observable;
    using global::System;
    using UnityEngine;

    internal class ImperialAwardItemViewData : Assets.Src.Core.Framework.ViewData
    {
        public ImperialAwardItemViewData()
        {
        }

        protected override void Init()
        {
            this.ItemID = this.NewVal<int>(0);
            this.Position = this.NewVal<Vector2>(Vector2.zero);
        }

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<Vector2> Position { get; private set; }
    }
}
