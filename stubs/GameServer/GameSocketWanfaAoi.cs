// Stand-in for the game's server: the wanfa (war scene) data of the scene's objects. Each second ObjectControl asks
// (C2M_SCENE_WANFA_AOI_DATA_GET, aoi_ids) for every player object that has no wanfa data yet, and asks again while
// none comes. The stand-in's scene holds one object, the role's own (its aoi id): it answers for that id with the
// object's entry (M2C_SCENE_WANFA_AOI_DATA_GET, aoi_objs: the aoi id and no score, kills or marks, which the
// stand-in does not keep); ids it does not hold are left out.
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int C2M_SCENE_WANFA_AOI_DATA_GET = 4013;
        public const int M2C_SCENE_WANFA_AOI_DATA_GET = 4015;

        partial class Connection
        {
            void OnWanfaAoiDataGet(object req)
            {
                var objs = new JsonArray();
                var j = req != null && _server.Codec != null ? _server.Codec.ToJson(req) as JsonObject : null;
                var ids = j != null ? j["aoi_ids"] as JsonArray : null;
                if (ids != null && _gcid != 0)
                {
                    foreach (JsonNode aoi_id in ids)
                    {
                        if (aoi_id != null && (long)aoi_id == _aoi_id)
                            objs.Add(new JsonObject { ["aoi_id"] = _aoi_id });
                    }
                }
                SendPbFields(M2C_SCENE_WANFA_AOI_DATA_GET, "PackAoi.M2C_SCENE_WANFA_AOI_DATA_GET", "aoi_objs", objs.ToJsonString());
            }
        }
    }
}
