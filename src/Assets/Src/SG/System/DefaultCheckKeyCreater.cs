/*
 * Builds a request check key. The auth identities, the request's protocol, send time, a constant
 * key, its random key and each parameter are joined in a fixed order, and the key is the MD5 hex
 * digest of that text.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Assets.Src.SG.System
{
    using FF.IOC;
    using FF.IOC.Injection;

    /// <summary>
    /// 默认的密钥生成器
    /// </summary>
    class DefaultCheckKeyCreater : CheckKeyCreater
    {
        private const string P_KEY = "YOUR_CHECK_KEY_SECRET";

        [Inject(false)]
        private global::Assets.Src.SG.System.AuthService mAuthService;

        public DefaultCheckKeyCreater()
        {
        }

        public string Create(Request request)
        {
            // The order and text form of every part decide the digest, so changing either gives a
            // different key for the same request.
            StringBuilder content = new StringBuilder();
            content.Append(mAuthService.PFToken.OpenID);
            content.Append(mAuthService.GamesToken.OpenKey);
            content.Append(request.Protocol);
            content.Append(request.SendTime);
            content.Append(P_KEY);
            content.Append(request.RandomKey);
            if (request.ParamList.IsNotBlank())
            {
                foreach (var param in request.ParamList)
                {
                    if (param is DTO)
                    {
                        content.Append(((DTO)param).ToDTOString());
                    }
                    else if (param is bool)
                    {
                        // Written in lowercase, unlike bool.ToString, which gives "True" or
                        // "False".
                        content.Append(((bool)param) == false ? "false" : "true");
                    }
                    else if (param.IsNull())
                    {
                        content.Append("null");
                    }
                    else
                    {
                        content.Append(param.ToString());
                    }
                }
            }

            var encoder = new UTF8Encoding();
            var bytes = encoder.GetBytes(content.ToString());
            var md5 = MD5(bytes);
            return md5;
        }
        /// <summary>
        /// MD5 32位
        /// </summary>
        private static string MD5(byte[] bytes)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            var bytesValue = md5.ComputeHash(bytes);
            var result = string.Empty;
            for (int i = 0; i < bytesValue.Length; i++)
            {
                // Each byte becomes two lowercase hex digits; PadLeft turns 0x0a from "a" into
                // "0a".
                result += Convert.ToString(bytesValue[i], 16).PadLeft(2, '0');
            }

            // MD5 gives 16 bytes, so the string already has 32 characters and this padding leaves
            // it unchanged.
            var building = result.PadLeft(32, '0');
            return building;
        }
    }
}
