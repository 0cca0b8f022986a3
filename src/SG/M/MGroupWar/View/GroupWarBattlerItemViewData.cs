/*
 * View data for one battler row: a name plus observable lists of change texts, avatar objects and
 * flags for showing avatars, all created empty in Init.
 */
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MGroupWar.View
{
    class GroupWarBattlerItemViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            Name = this.NewVal<string>(string.Empty);
            ChangeNums = this.NewList<string>();
            Avatars = this.NewList<GameObject>();
            ShowAvatars = this.NewList<bool>();
        }

        public ObsList<GameObject> Avatars { get; private set; }
        public ObsList<bool> ShowAvatars { get; private set; }
        public ObsList<string> ChangeNums { get; private set; }
        public ObsVal<string> Name { get; private set; }
    }
}
