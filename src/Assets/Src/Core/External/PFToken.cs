using System;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 第三方平台凭据
    /// </summary>
    public class PFToken
    {
        private PFToken()
        {
        }

        /// <summary>
        /// 用DTO构建新的第三方平台凭据
        /// </summary>
        public static PFToken ForDTO(PFTokenDTO dto)
        {
            return ForValues(dto.tokenID, dto.openID,
                             dto.pf, dto.token, dto.payPath,
                             dto.userName, dto.newUser,
                             dto.clientVer, dto.clientUrl);
        }

        /// <summary>
        /// 直接用值构建
        /// </summary>
        /// <param name="pf"> 平台名, 如360, 91等 </param>
        /// <param name="token"> 第三方平台鉴权后返回的token, 用于在服务器验证用户身份 </param>
        /// <param name="payPath"> 支付方式(share表示使用分享计费, direct表示使用直登计费) </param>
        /// <param name="userName"> 第三方用户名 </param>
        /// <param name="newUser"> 是否是新玩家(true表示取数据时以前没有数据) </param>
        /// <param name="clientVer"> 渠道服的客户端版本号 </param>
        /// <param name="clientUrl"> 渠道服的提供客户端更新的URL </param>
        /// <returns> 新的第三方平台凭据 </returns>
        public static PFToken ForValues(long tokenID, string openID, string pf, string token, string payPath, string userName, bool newUser, string clientVer, string clientUrl)
        {
            PFToken pfToken;

            pfToken = new PFToken();

            pfToken.TokenID = tokenID;
            pfToken.OpenID = openID;

            pfToken.PF = pf;
            pfToken.Token = token;
            pfToken.PayPath = payPath;
            pfToken.UserName = userName;
            pfToken.NewUser = newUser;
            pfToken.ClientVer = clientVer;
            pfToken.ClientUrl = clientUrl;

            return pfToken;
        }

        /// <summary>
        /// 平台账户ID
        /// </summary>
        public long TokenID { get; private set; }

        /// <summary>
        /// 玩家X渠道账户ID
        /// </summary>
        public string OpenID { get; set; }

        /// <summary>
        /// 平台名, 小米, 91, 360等
        /// </summary>
        public string PF { get; private set; }

        /// <summary>
        /// 平台鉴权后返回的token, 用于在服务器验证用户身份
        /// </summary>
        public string Token { get; private set; }

        /// <summary>
        /// 支付方式(share表示使用分享计费, direct表示使用直登计费)
        /// </summary>
        public string PayPath { get; private set; }

        /// <summary>
        /// 平台用户名
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// 是否是新玩家(true表示取数据时以前没有数据)
        /// </summary>
        public bool NewUser { get; private set; }

        /// <summary>
        /// 渠道服的客户端版本号
        /// </summary>
        public string ClientVer { get; private set; }

        /// <summary>
        /// 渠道服的提供客户端更新的URL
        /// </summary>
        public string ClientUrl { get; private set; }

        public override string ToString()
        {
            String str = "PFToken{TokenID=" + TokenID + ", OpenID=" + OpenID + ", PF="
                + PF + ", Token=" + Token + ", PayPath=" + PayPath + ", UserName="
                + UserName + ", NewUser=" + NewUser + ", ClientVer=" + ClientVer
                + ", ClientUrl=" + ClientUrl + "}";
            return str;
        }
    }
}
