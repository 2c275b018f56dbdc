// Stand-in for the game's server: the wedding hall. A role that asks to enter a wedding (PackWedding.C2B_WEDDING_ENTRY,
// sent by WeddingModel.SendEnterReq; its one field, the wedding id, only a hidden string names, so the body is not read)
// gets the scene entry of the common hall (entity.WeddingDefs.WED_SCENE_COMMON) and the role's appearance there, then,
// while the scene loads, what the ceremony's panels read as they show: the role's own state in the hall
// (M2C_WEDDING_SELF: no gift sent yet, one toast) and the wedding's state (M2C_WEDDING_INFO: the role, its cid the gcid's
// low 32 bits, as the groom or the bride by its gender, of a common wedding that begins in a minute).
using System;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int C2B_WEDDING_ENTRY = 3467;
        public const int M2C_WEDDING_INFO = 8252;
        public const int M2C_WEDDING_SELF = 8259;

        partial class Connection
        {
            void OnWeddingEntry()
            {
                JsonObject role = _account != null ? _server.Roles.FindRole(_account, _gcid) : null;
                if (role == null)
                {
                    _server.Log("#" + id + " wedding entry: no role logged in");
                    return;
                }
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                string cid = (_gcid & 0xFFFFFFFFL).ToString();
                string nick = RoleStore.GetString(role, "nick") ?? "";
                bool male = RoleStore.GetLong(role, "gender", 1) == 1;
                var hall = (JsonObject)role.DeepClone();
                hall["scene"] = (long)_server.GameConst("entity.WeddingDefs", "WED_SCENE_COMMON", 60008);
                SendSceneEntry(hall);
                SendMainRoleAppear(hall);
                SendPbFields(M2C_WEDDING_SELF, "PackWedding.M2C_WEDDING_SELF",
                    "issend_gift", "1", "toast_times", "1", "firework_times", "0", "cat_getbox_times", "0");
                SendPbFields(M2C_WEDDING_INFO, "PackWedding.M2C_WEDDING_INFO",
                    "femalecid", male ? "0" : cid, "mailcid", male ? cid : "0",
                    "male_nick", male ? nick : "", "female_nick", male ? "" : nick,
                    "status", "1", "qifen_value", "0", "qifen_index", "1", "type", "1",
                    "begin_time", (now + 60).ToString(), "end_time", (now + 1860).ToString(),
                    "liyi_start_time", "0", "gender1", "1", "gender2", "2");
            }
        }
    }
}
