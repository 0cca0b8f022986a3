// Stand-in for the platform's sign-in server: what it answers on the routes the game's SuperSDK calls
// (all under /{access site}/..., SDK version v1.0), as WebResult JSON {"code":..,"body":..,"message":..}:
//   POST {site}/{channel}/v1.0/auth  sid, uid                   -> PF token of the channel user (a new token each time)
//   GET  {site}/{channel}/v1.0/platforms/entries/{last|all|ID}?pf_token=..&v=..  -> [id, name, state, online]...
//   POST {site}/{channel}/v1.0/entries/{ID}/auth  pf_token, device, deviceID     -> games token: game server, ticket
//   GET  {site}/notice_board/{pf marking}.txt                    -> the notice text (none: empty)
//   POST {site}/collect/reg_track/{pf marking}/{device id}       -> accepted
// One game entry, "本地服", pointing at the game server on this machine. Codes: 100 ok, 211 a parameter missing,
// 212 a token not issued here, 10503 no such entry. No payment route is served: billing stays unpassed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace PlatformServer
{
    public class SignIn
    {
        public const string SDK_VERSION = "v1.0";
        public const int ENTRY_ID = 1;
        public const string ENTRY_NAME = "本地服";

        public const int OK = 100;
        public const int PARAM_ERROR = 211;
        public const int CHECK_ERROR = 212;
        public const int NO_ENTRY = 10503;

        private const int ENTRY_STATE_ONLINE = 1;   // EntryState.ONLINE
        private const int ENTRY_ONLINE_NEW = 5;     // OnlineType.NEW

        private static readonly JsonSerializerOptions sJson = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private class Account
        {
            public long TokenID;
            public string OpenID;
        }

        private readonly object mLock = new object();
        private readonly Dictionary<string, Account> mAccounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> mTokens = new Dictionary<string, Account>();

        public SignIn()
        {
            GameServerHost = "127.0.0.1";
            GameServerPort = 18800;
            ClientVer = "1.0.0";
            Notice = string.Empty;
        }

        // Where the game entry points: the game server on this machine.
        public string GameServerHost { get; set; }

        public int GameServerPort { get; set; }

        // The client version this platform hands out; a client older than it is asked to update.
        public string ClientVer { get; set; }

        public string Notice { get; set; }

        // One request: method, path segments (decoded), query and form fields. Null when no route matches.
        public Reply Answer(string method, string[] path, IDictionary<string, string> query, IDictionary<string, string> form)
        {
            if (path.Length == 4 && path[2] == SDK_VERSION && path[3] == "auth")
            {
                return method == "POST" ? Auth(path[1], form) : Reply.NotAllowed();
            }
            if (path.Length == 6 && path[2] == SDK_VERSION && path[3] == "platforms" && path[4] == "entries")
            {
                return method == "GET" ? Entries(path[5], query) : Reply.NotAllowed();
            }
            if (path.Length == 6 && path[2] == SDK_VERSION && path[3] == "entries" && path[5] == "auth")
            {
                return method == "POST" ? EntryAuth(path[4], form) : Reply.NotAllowed();
            }
            if (path.Length == 3 && path[1] == "notice_board" && path[2].EndsWith(".txt", StringComparison.Ordinal))
            {
                return method == "GET" ? Reply.Text(Notice) : Reply.NotAllowed();
            }
            if (path.Length == 5 && path[1] == "collect" && path[2] == "reg_track")
            {
                return method == "POST" ? Result(OK, true, string.Empty) : Reply.NotAllowed();
            }
            return null;
        }

        private Reply Auth(string channel, IDictionary<string, string> form)
        {
            string sid = Field(form, "sid");
            string uid = Field(form, "uid");
            if (sid.Length == 0 || uid.Length == 0)
            {
                return Result(PARAM_ERROR, null, "sid 和 uid 不能为空");
            }
            lock (mLock)
            {
                Account account;
                bool newUser = !mAccounts.TryGetValue(channel + "/" + uid, out account);
                if (newUser)
                {
                    account = new Account { TokenID = mAccounts.Count + 1, OpenID = uid };
                    mAccounts[channel + "/" + uid] = account;
                }
                string token = NewToken();
                mTokens[token] = account;
                Dictionary<string, object> body = new Dictionary<string, object>();
                body["tokenID"] = account.TokenID;
                body["openID"] = account.OpenID;
                body["pf"] = channel;
                body["token"] = token;
                body["payPath"] = "/" + channel + "/" + SDK_VERSION + "/pay";
                body["userName"] = account.OpenID;
                body["newUser"] = newUser;
                body["clientVer"] = ClientVer;
                body["clientUrl"] = string.Empty;
                return Result(OK, body, string.Empty);
            }
        }

        private Reply Entries(string which, IDictionary<string, string> query)
        {
            Account account = Signed(query);
            if (account == null)
            {
                return Result(CHECK_ERROR, null, "pf_token 无效");
            }
            if (Field(query, "v").Length == 0)
            {
                return Result(PARAM_ERROR, null, "缺少客户端版本 v");
            }
            if (which == "last" || which == "all")
            {
                // the account's last entry, or the newest: here both are the one entry
                return Result(OK, EntryValues(), string.Empty);
            }
            int id;
            if (!int.TryParse(which, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                return Result(PARAM_ERROR, null, "入口编号无效: " + which);
            }
            if (id != ENTRY_ID)
            {
                return Result(NO_ENTRY, null, "入口不存在: " + id);
            }
            return Result(OK, EntryValues(), string.Empty);
        }

        private Reply EntryAuth(string which, IDictionary<string, string> form)
        {
            Account account = Signed(form);
            if (account == null)
            {
                return Result(CHECK_ERROR, null, "pf_token 无效");
            }
            if (Field(form, "deviceID").Length == 0)
            {
                return Result(PARAM_ERROR, null, "缺少 deviceID");
            }
            int id;
            if (!int.TryParse(which, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) || id != ENTRY_ID)
            {
                return Result(NO_ENTRY, null, "入口不存在: " + which);
            }
            Dictionary<string, object> body = new Dictionary<string, object>();
            body["ip"] = GameServerHost;
            body["port"] = GameServerPort;
            body["ticket"] = NewToken();
            body["openKey"] = NewToken().Substring(0, 16);
            body["serverID"] = id;
            return Result(OK, body, string.Empty);
        }

        private Account Signed(IDictionary<string, string> fields)
        {
            Account account;
            lock (mLock)
            {
                return mTokens.TryGetValue(Field(fields, "pf_token"), out account) ? account : null;
            }
        }

        private static List<string> EntryValues()
        {
            return new List<string>
            {
                ENTRY_ID.ToString(CultureInfo.InvariantCulture),
                ENTRY_NAME,
                ENTRY_STATE_ONLINE.ToString(CultureInfo.InvariantCulture),
                ENTRY_ONLINE_NEW.ToString(CultureInfo.InvariantCulture)
            };
        }

        private static string Field(IDictionary<string, string> fields, string name)
        {
            string v;
            return fields.TryGetValue(name, out v) && v != null ? v.Trim() : string.Empty;
        }

        private static string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static Reply Result(int code, object body, string message)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            result["code"] = code;
            result["body"] = body;
            result["message"] = message;
            return Reply.Json(JsonSerializer.Serialize(result, sJson), code);
        }
    }

    // An HTTP answer.
    public class Reply
    {
        public int Status;
        public string ContentType;
        public string Body;
        public int Code;    // the WebResult code, for the log

        public static Reply Json(string body, int code)
        {
            return new Reply { Status = 200, ContentType = "application/json; charset=utf-8", Body = body, Code = code };
        }

        public static Reply Text(string body)
        {
            return new Reply { Status = 200, ContentType = "text/plain; charset=utf-8", Body = body ?? string.Empty };
        }

        public static Reply NotAllowed()
        {
            return new Reply { Status = 405, ContentType = "text/plain; charset=utf-8", Body = "method not allowed" };
        }

        public static Reply NotFound()
        {
            return new Reply { Status = 404, ContentType = "text/plain; charset=utf-8", Body = "not found" };
        }
    }
}
