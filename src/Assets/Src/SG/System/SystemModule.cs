/*
 * Configures the system module through BasicModule's hooks. DoPreConfig binds the runtime
 * environment, network coding and shared singletons into a local IOC module and registers it. The
 * event, view and service hooks then bind the event groups, the RES_UPDATE view and the services.
 * Services are bound in groups: resources, loop and view first, then resource update, networking,
 * auth and login. Remote service types are read from RemoteServiceOutline at configuration time.
 * The item model hook binds nothing.
 */
using System;
using UnityEngine;
using FF.IOC;
using FF.IOC.Binding;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Net;
using Assets.Src.SG.M.MGameEntry.View;

namespace Assets.Src.SG.System
{
    /// <summary>
    /// 系统模块: 最先配置，其服务在引导之前启动(资源、界面、网络、授权、登录……)，并一直运行到游戏重启
    /// </summary>
    class SystemModule : BasicModule
    {
        public SystemModule()
        {
        }

        protected override void DoPreConfig()
        {
            // Bindings collect in this module and are registered together by the
            // LocalInject.AddModule call at the end of the method.
            IOCModule sys = IOCModule.Create();

            // 运行环境
            sys.Bind<GamePlatform>().ToObject(CurrPlatform()).In(BindingScope.LOCAL);
            // Parsed from Application.version with '.' as the separator.
            sys.Bind<GameVer>().ToObject(GameVer.ForString(Application.version, '.')).In(BindingScope.LOCAL);
            sys.Bind(typeof(UnityValues)).To(typeof(UnityValues)).AsSingleton().In(BindingScope.LOCAL);
            sys.Bind(typeof(GamePaths)).To(typeof(GamePaths)).AsSingleton().In(BindingScope.LOCAL);
            sys.Bind(typeof(GameResVer)).To(typeof(GameResVer)).AsSingleton().In(BindingScope.LOCAL);

            // 网络编解码与请求校验
            NetCoder coder = new NetCoder();
            // One NetCoder instance serves both the encoder and decoder bindings, so any state it
            // holds is shared between them.
            sys.Bind<NetEncoder>().ToObject(coder).In(BindingScope.LOCAL);
            sys.Bind<NetDecoder>().ToObject(coder).In(BindingScope.LOCAL);
            sys.Bind(typeof(CheckKeyCreater)).To(typeof(DefaultCheckKeyCreater)).AsSingleton().In(BindingScope.LOCAL);

            // 游戏数据、事件、界面外观
            sys.Bind(typeof(GameDTOHolder)).To(typeof(GameDTOHolder)).AsSingleton().In(BindingScope.LOCAL);
            sys.Bind(typeof(EventHelper)).To(typeof(EventHelper)).AsSingleton().In(BindingScope.LOCAL);
            sys.Bind(typeof(SGViewFacade)).To(typeof(SGViewFacade)).AsSingleton().In(BindingScope.LOCAL);

            LocalInject.AddModule(sys, true);
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<SystemEventGroup>();
            helper.Bind<AuthEventGroup>();
            helper.Bind<TimeTriggerEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // 资源更新在系统服务启动时进行，其界面早于各模块
            helper.BindViewCode("RES_UPDATE")
                .To<ResUpdateView, ResUpdatePresenter>()
                .ViewTypeTo(ViewType.UI_INFO)
                .ViewDataWith<ResUpdateViewData>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            // 资源
            helper.Bind<ResPreprocessingService>();
            helper.Bind<ABService>();
            helper.Bind<ResService>();
            helper.Bind<LocalService>();
            helper.Bind<LuaService>();

            // 主循环、界面、音频
            helper.Bind<LoopService>();
            helper.Bind<VisualService>();
            helper.Bind<ViewService>();
            // 资源更新用到界面服务(RES_UPDATE 的进度)，在其后启动
            helper.Bind<ResUpdateService>();
            helper.Bind<AudioService>();

            // 网络
            helper.Bind<NetService>();
            helper.Bind<ServerService>();
            helper.Bind<ServerPushService>();
            // Each type returned by RemoteServiceOutline is bound as a service, in returned order,
            // between the push service and AuthService.
            foreach (Type remoteServiceType in RemoteServiceOutline.GetRemoteServiceTypes())
            {
                helper.Bind(remoteServiceType);
            }

            // 授权、登录、物品
            helper.Bind<AuthService>();
            helper.Bind<LoginService>();
            helper.Bind<ItemService>();
        }

        private static GamePlatform CurrPlatform()
        {
            // Android maps to GamePlatform.A; every other runtime platform, the editor included,
            // maps to W.
            return Application.platform == RuntimePlatform.Android ? GamePlatform.A : GamePlatform.W;
        }
    }
}
