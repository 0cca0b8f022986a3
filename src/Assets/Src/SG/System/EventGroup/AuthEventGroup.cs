/*
 * Event group for authorization results. Each event passes an AuthService, and onPaySucceed also
 * passes a PayPlanModel.
 */
using FF.Event;

namespace Assets.Src.SG.System
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MPayPlan.Domain;

    /// <summary>
    /// 授权事件组
    /// </summary>
    class AuthEventGroup : EventGroup
    {
        public readonly Event<AuthService> onGetPFTokenSucceed;

        public readonly Event<AuthService> onGetGameEntrySucceed;

        public readonly Event<AuthService> onGameEntryChanged;

        public readonly Event<AuthService> onGetGamesTokenSucceed;

        public readonly Event<AuthService, PayPlanModel> onPaySucceed;

        public AuthEventGroup()
        {
            // A readonly field can only be passed as out inside the constructor, so every event is
            // created here; a field left out would stay null.
            this.InitEvent(out onGetPFTokenSucceed);
            this.InitEvent(out onGetGameEntrySucceed);
            this.InitEvent(out onGameEntryChanged);
            this.InitEvent(out onGetGamesTokenSucceed);
            this.InitEvent(out onPaySucceed);
        }
    }

} //* namespace Assets.Src.SG.System
