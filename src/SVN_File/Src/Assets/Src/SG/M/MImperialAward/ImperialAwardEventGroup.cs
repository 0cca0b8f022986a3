/*
 * Event group with a single event, onImperialAwardChanged, that carries an ImperialAwardService;
 * the field is readonly, so it can only be set through the out argument in the constructor.
 */
using FF.Event;
using Assets.Src.SG.M.MImperialAward.Domain;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MImperialAward
{
    class ImperialAwardEventGroup : EventGroup
    {
        public readonly Event<ImperialAwardService> onImperialAwardChanged;

        public ImperialAwardEventGroup()
        {
            InitEvent(out onImperialAwardChanged);
        }
    }
}
