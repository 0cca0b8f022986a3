/*
 * String keys naming stages of startup, SDK login and game entry, each described by the comment
 * above it. Because they are const, their values are compiled into every caller, so a changed
 * value reaches callers only when they are rebuilt.
 */
namespace Assets.Src.Core.External
{
    public class CollectTypes
    {
        //启动到设备性能评估
        public const string APP_OPEN = "app_open";

        //游戏初始化到资源加载
        public const string APP_INIT = "app_init";

        //SDK打开到加载成功
        public const string SDK_OPEN = "sdk_open";

        //SDK登录到登录成功
        public const string SDK_LOGIN = "sdk_login";

        //登录授权
        public const string PF_AUTH = "pf_auth";

        //入口
        public const string ENTRANCE = "entrance";

        //登录服务器域名获取到FF_Gate服务器通讯建立成功
        public const string GAME_AUTH = "game_auth";

        //建立连接到登录准备完成
        public const string GAME_LOGIN = "game_login";

        //开始进入游戏到进入主界面
        public const string GAME_ENTER = "game_enter";

        //创建角色
        public const string CREATE_ROLE = "role_create";
    }
}
