/*
 * Copies the server's login DTO into read-only fields, casting the numeric scope into SGScopeType;
 * the fields are set once, in the constructor.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.System {
    public class LoginInfo {

        public readonly long playerID;

        public readonly SGScopeType scopeType;

        public readonly string version;

        public readonly long serverTime;

        public readonly bool uncreated;

        public readonly string scopePFMark;

        public LoginInfo(LoginDTO dto) {
            playerID = dto.playerID;
            scopeType = (SGScopeType)dto.scopeType;
            version = dto.version;
            serverTime = dto.serverTime;
            uncreated = dto.uncreated;
            scopePFMark = dto.scopePFMark;
        }
    }
}
