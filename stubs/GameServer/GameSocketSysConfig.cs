// Stand-in for the game's server: the settings panel's "lover nick" switch (SettingSystemLogic, ServerInfoModel.
// SendSetSysConfig_hidden_lover_nick) sends C2B_COMMON_SYS_CONFIG_SET {hidden_lover_nick}; the client keeps the value
// only from the answer (RecvSetSysConfig_hidden_lover_nick), which the panel's toggle shows. The server keeps it on the
// role and hands it back at each character login (M2C_COMMON_SYS_CONFIG_GET, ServerInfoModel.RecvGetSysConfig).
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int C2B_COMMON_SYS_CONFIG_SET = 1858;
        public const int B2C_COMMON_SYS_CONFIG_SET = 1859;
        public const int M2C_COMMON_SYS_CONFIG_GET = 1860;

        partial class Connection
        {
            void OnSetSysConfig(JsonObject req)
            {
                int hidden = req != null ? (int)RoleStore.GetLong(req, "hidden_lover_nick") : 0;
                if (_account != null && _gcid != 0)
                    _server.Roles.UpdateRole(_account, _gcid, r => r["hidden_lover_nick"] = hidden);
                var ht = new JsonObject();
                ht["hidden_lover_nick"] = hidden;
                SendJson(B2C_COMMON_SYS_CONFIG_SET, ht);
            }

            void SendSysConfig(JsonObject role)
            {
                var ht = new JsonObject();
                ht["hidden_lover_nick"] = (int)RoleStore.GetLong(role, "hidden_lover_nick");
                SendJson(M2C_COMMON_SYS_CONFIG_GET, ht);
            }
        }
    }
}
