/*
 * Event group for application-wide notifications: boot, entering, restarting and reloading the
 * game, view opening and closing, network messages, requests, responses, pushes, and resource
 * preprocessing and updates. Most events take a service or Bootstrap as their first argument;
 * onEnterGame, onRestartGame and onReloadGame take none.
 */
using FF.Event;

namespace Assets.Src.SG.System
{
    using Assets.Src.Core.Framework;

    /// <summary>
    /// 系统事件组
    /// </summary>
    class SystemEventGroup : EventGroup
    {
        public readonly Event<Bootstrap> onBootStart;

        public readonly Event onEnterGame;

        public readonly Event onRestartGame;

        public readonly Event onReloadGame;

        public readonly Event<Bootstrap> onLoadedGame;

        public readonly Event<Bootstrap> onBootFinish;

        public readonly Event<ViewService, string, int> onViewOpen;

        public readonly Event<ViewService, string, int> onViewOpened;

        public readonly Event<ViewService, string, int> onViewClose;

        public readonly Event<ViewService, string, int> onViewClosed;

        public readonly Event<NetService, object> onNetMessage;

        public readonly Event<ServerService, Request> onRequest;

        public readonly Event<ServerService, Response> onResponse;

        public readonly Event<ServerPushService, Response> onPush;

        public readonly Event<NetService> onNetStateChanged;

        public readonly Event<ResPreprocessingService> onResPreprocessingStart;
        public readonly Event<ResPreprocessingService> onResPreprocessingEnd;

        public readonly Event<ResUpdateService> onResUpdateStart;
        public readonly Event<ResUpdateService> onResUpdateEnd;

        public SystemEventGroup()
        {
            // A new event needs both its field and an InitEvent call in this constructor, the only
            // place a readonly field can be passed as out; without the call the field stays null.
            this.InitEvent(out onBootStart);
            this.InitEvent(out onEnterGame);
            this.InitEvent(out onLoadedGame);
            this.InitEvent(out onBootFinish);
            this.InitEvent(out onViewOpen);
            this.InitEvent(out onViewOpened);
            this.InitEvent(out onViewClose);
            this.InitEvent(out onViewClosed);
            this.InitEvent(out onNetMessage);
            this.InitEvent(out onRequest);
            this.InitEvent(out onResponse);
            this.InitEvent(out onPush);
            this.InitEvent(out onNetStateChanged);

            this.InitEvent(out onResPreprocessingStart);
            this.InitEvent(out onResPreprocessingEnd);

            this.InitEvent(out onResUpdateStart);
            this.InitEvent(out onResUpdateEnd);

            // onRestartGame and onReloadGame are created last, after the resource events, although
            // they are declared near the top.
            this.InitEvent(out onRestartGame);
            this.InitEvent(out onReloadGame);
        }
    }
}
