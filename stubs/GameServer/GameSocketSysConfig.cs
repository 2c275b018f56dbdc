// Stand-in for the game's server: the settings panel's "lover nick" switch (SettingSystemLogic, ServerInfoModel.
// SendSetSysConfig_hidden_lover_nick) sends C2B_COMMON_SYS_CONFIG_SET {hidden_lover_nick}; the client keeps the value
// only from the answer (RecvSetSysConfig_hidden_lover_nick), which the panel's toggle shows. The server takes it and
// answers it back.
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int C2B_COMMON_SYS_CONFIG_SET = 1858;
        public const int B2C_COMMON_SYS_CONFIG_SET = 1859;

        partial class Connection
        {
            void OnSetSysConfig(JsonObject req)
            {
                var ht = new JsonObject();
                ht["hidden_lover_nick"] = req != null ? (int)RoleStore.GetLong(req, "hidden_lover_nick") : 0;
                SendJson(B2C_COMMON_SYS_CONFIG_SET, ht);
            }
        }
    }
}
