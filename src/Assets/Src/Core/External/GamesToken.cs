using System;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 游戏进入的凭据
    /// </summary>
    public class GamesToken
    {
        private GamesToken()
        {
        }

        /// <summary>
        /// 从DTO构建
        /// </summary>
        public static GamesToken ForDTO(GamesTokenDTO dto)
        {
            return GamesToken.ForValue(dto.ip, dto.port, dto.ticket, dto.openKey);
        }

        /// <summary>
        /// 使用值构建
        /// </summary>
        /// <param name="ip"> WS接入服IP </param>
        /// <param name="port"> WS接入服端口 </param>
        /// <param name="ticket"> 游戏登录票 </param>
        /// <returns> 游戏进入的凭据 </returns>
        public static GamesToken ForValue(String ip, int port, String ticket, String openKey)
        {
            GamesToken gamesToken = new GamesToken();

            gamesToken.IP = ip;
            gamesToken.Port = port;
            gamesToken.Ticket = ticket;
            gamesToken.OpenKey = openKey;

            // 后面会补充赋值
            gamesToken.EntryName = string.Empty;

            return gamesToken;
        }

        /// <summary>
        /// WS接入服IP
        /// </summary>
        public String IP { get; private set; }

        /// <summary>
        /// WS接入服端口
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// 游戏登录票
        /// </summary>
        public String Ticket { get; private set; }

        /// <summary>
        /// 防止记录遭到篡改rc4开放访问密钥
        /// </summary>
        public String OpenKey { get; private set; }

        /// <summary>
        /// 进入的入口的名字
        /// </summary>
        public String EntryName { get; set; }

        /// <summary>
        /// 进入的入口的ID
        /// </summary>
        public int EntryID { get; set; }

        public override string ToString()
        {
            String str = "GamesToken{IP=" + IP + ", Port=" + Port + ", Ticket=" + Ticket + ", OpenKey=" + OpenKey + "}";
            return str;
        }
    }
}
