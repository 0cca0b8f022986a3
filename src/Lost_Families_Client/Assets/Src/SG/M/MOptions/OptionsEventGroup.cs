/*
 * Declares the four events the options module raises, each sent by OptionsService. The events
 * cover a changed game setting, a finished head-list fetch, and head and pendant changes that
 * carry an int ID.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using FF.Event;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MOptions
{
    internal class OptionsEventGroup : EventGroup
    {
        public readonly Event<OptionsService, GameSetupType> onGameSettingsChanged;

        public readonly Event<OptionsService> onGetHeadSucc;

        public readonly Event<OptionsService, int> onHeadChanged;

        public readonly Event<OptionsService, int> onHeadPendantChanged;


        public OptionsEventGroup()
        {
            // The readonly fields can be assigned through out here because C# permits that inside
            // a constructor.
            InitEvent(out onGameSettingsChanged);
            InitEvent(out onGetHeadSucc);
            InitEvent(out onHeadChanged);
            InitEvent(out onHeadPendantChanged);
        }

    }
}
