// Stand-in for the game's server: the role's safe mode. SafeModeControl asks for the info (C2M_SAFE_MODE_INFO_GET) at
// each entry to a scene of sort 1 or 2 (PackSafeMode.M2C_SAFE_MODE_INFO_GET, read by SafeModeModel.RecvSafeModeInfoGet;
// the main UI's top-left bar hides its red name button on it). SafeModeSetPanel's toggle asks the PK server
// (C2PKM_SAFE_MODE_SET), whose answer carries a token the client hands to the game server (C2M_SAFE_MODE_SET); the
// game server keeps the mode on the role, answers M2C_SAFE_MODE_SET (the tip) and M2C_SAFE_MODE_INFO_UPDATE; mode 2
// (locked, as the top-left bar and the set's tip read it) it refuses. The stand-in keeps no PK state: no red name, no
// cool time.
using System;
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int C2M_SAFE_MODE_INFO_GET = 6559;
        public const int M2C_SAFE_MODE_INFO_GET = 6560;
        public const int C2M_SAFE_MODE_SET = 6553;
        public const int C2PKM_SAFE_MODE_SET = 6554;
        public const int M2C_SAFE_MODE_SET = 6555;
        public const int M2C_SAFE_MODE_INFO_UPDATE = 6558;
        public const int PKM2C_SAFE_MODE_SET = 6563;

        // tokens the PK side handed out, with the mode each allows
        readonly ConcurrentDictionary<string, long> _safe_mode_tokens = new ConcurrentDictionary<string, long>();

        partial class Connection
        {
            void OnSafeModeInfoGet()
            {
                JsonObject role = _account != null ? _server.Roles.FindRole(_account, _gcid) : null;
                long mode = role != null ? RoleStore.GetLong(role, "safe_mode") : 0;
                SendPbFields(M2C_SAFE_MODE_INFO_GET, "PackSafeMode.M2C_SAFE_MODE_INFO_GET", "safe_mode_info",
                    "{\"redname\":0,\"safe_mode\":" + mode + ",\"safe_mode_cool\":0,\"is_rn_dead\":0}", "redname_restore_ltime", "0");
            }

            void OnSafeModeSetPk(object req)
            {
                var j = req != null && _server.Codec != null ? _server.Codec.ToJson(req) as JsonObject : null;
                long mode = j != null ? RoleStore.GetLong(j, "safe_mode") : 0;
                string token = Guid.NewGuid().ToString("N");
                _server._safe_mode_tokens[token] = mode;
                SendPbFields(PKM2C_SAFE_MODE_SET, "PackSafeMode.PKM2C_SAFE_MODE_SET", "safe_mode", mode.ToString(), "token", token);
            }

            void OnSafeModeSet(object req)
            {
                var j = req != null && _server.Codec != null ? _server.Codec.ToJson(req) as JsonObject : null;
                long mode = j != null ? RoleStore.GetLong(j, "safe_mode") : 0;
                string token = j != null && j["token"] != null ? (string)j["token"] : "";
                long allowed;
                if (!_server._safe_mode_tokens.TryRemove(token, out allowed) || allowed != mode || mode == 2
                    || _account == null || !_server.Roles.UpdateRole(_account, _gcid, r => r["safe_mode"] = mode))
                    mode = 2; // "cannot be set now"
                SendPbFields(M2C_SAFE_MODE_SET, "PackSafeMode.M2C_SAFE_MODE_SET", "safe_mode", mode.ToString());
                if (mode != 2)
                    SendPbFields(M2C_SAFE_MODE_INFO_UPDATE, "PackSafeMode.M2C_SAFE_MODE_INFO_UPDATE",
                        "safe_mode_info", "{\"safe_mode\":" + mode + "}");
            }
        }
    }
}
