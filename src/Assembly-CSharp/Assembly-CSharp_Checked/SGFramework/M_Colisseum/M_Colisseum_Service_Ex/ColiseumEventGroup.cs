/*
 * Declares the single event that ColiseumService fires, passing itself, whenever its coliseum data
 * changes.
 */
using FF.Event;
using UnityEngine;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MColiseum
{
    class ColiseumEventGroup : EventGroup
    {
        public readonly Event<ColiseumService> OnColiseumChanged;

        public ColiseumEventGroup()
        {
            InitEvent(out OnColiseumChanged);
        }
    }
}
