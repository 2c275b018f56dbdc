// Stand-in for the game's server: what the scene server sends as a role enters its scene, after the scene entry: the
// AOI appearance of the role itself (M2C_SCENE_OBJ_APPEAR) and its appearance data (M2C_SCENE_GET_OBJ_APPEAR_DATA),
// both BINARY messages written as GamePlugins' readers read them (ObjectModel.RecvObjAppear with ObjData.ReadBinary,
// ObjectModel.RecvGetObjAppearData with ObjAppearData.ReadAppearData / RoleAppearData.ReadBinary), from the role in
// the roles file; and the answer to the client's appearance-data request (C2M_SCENE_GET_OBJ_APPEAR_DATA).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        public const int M2C_SCENE_OBJ_APPEAR = 4004;
        public const int M2C_SCENE_OBJ_DISAPPEAR = 4005;
        public const int C2M_SCENE_GET_OBJ_APPEAR_DATA = 4032;
        public const int M2C_SCENE_GET_OBJ_APPEAR_DATA = 4033;

        /// <summary>
        /// The binary messages the client reads in the PBC form (numbers as varints, coordinates as PBC coords):
        /// PluginApp.ResiterPBCPkgs registers the appear and disappear messages so (Network.IsPBCBinPkg) while
        /// NetConstant.PROFILE_ENABLE_APPEAR_DISAPPEAR_OPT is on, as it is by default.
        /// </summary>
        static readonly HashSet<int> PBC_BIN_OPS = new HashSet<int> { M2C_SCENE_OBJ_APPEAR, M2C_SCENE_OBJ_DISAPPEAR, M2C_SCENE_GET_OBJ_APPEAR_DATA };

        /// <summary>The scene instance the stand-in's scenes have (the scene entry's scene_ins_id).</summary>
        public const int SCENE_INS_ID = 1;

        /// <summary>A role's hp and max hp when the roles file gives none (as in the character base).</summary>
        public const long ROLE_HP = 1000;

        /// <summary>The appearance's change time (RoleAppearData.ctime) and the object's (ObjData.mtime): equal, the appearance is current.</summary>
        public const int APPEAR_TIME = 1;

        partial class Connection
        {
            /// <summary>
            /// The role as it enters the scene: its AOI appearance, then its appearance data (the client asks no
            /// appearance data for its own role, ObjectControl.RequestAppearData, and waits for it before it goes on,
            /// SceneControl.TransportSceneAsync).
            /// </summary>
            void SendMainRoleAppear(JsonObject role)
            {
                PbCodec codec = _server.Codec;
                if (codec == null)
                {
                    _server.Log("#" + id + " no GamePlugins codec: cant send the role's appearance");
                    return;
                }
                PbCodec.BinWriter w = codec.NewBinWriter(PBC_BIN_OPS.Contains(M2C_SCENE_OBJ_APPEAR));
                w.Int32(SCENE_INS_ID).UInt16(1);
                string text = WriteObjData(w, role);
                SendBinary(M2C_SCENE_OBJ_APPEAR, w, "scene_ins_id:" + SCENE_INS_ID + ", count:1, " + text);
                SendAppearData(SCENE_INS_ID, new List<JsonObject> { role });
            }

            /// <summary>
            /// After a pushed scene entry: the role's appearance in the new scene, as after every scene entry (the client
            /// destroys its objects, its own role too, as it leaves the old scene, and waits for the role to appear again).
            /// </summary>
            public void SendRoleAppear()
            {
                SendMainRoleAppear(_server.Roles.FindRole(_account, _gcid));
            }

            /// <summary>The appearance data of roles (M2C_SCENE_GET_OBJ_APPEAR_DATA): scene_ins_id, u16 count, each ReadAppearData.</summary>
            void SendAppearData(int scene_ins_id, List<JsonObject> roles)
            {
                PbCodec.BinWriter w = _server.Codec.NewBinWriter(PBC_BIN_OPS.Contains(M2C_SCENE_GET_OBJ_APPEAR_DATA));
                w.Int32(scene_ins_id).UInt16(roles.Count);
                var texts = new List<string>();
                foreach (JsonObject role in roles)
                    texts.Add(WriteRoleAppearData(w, role));
                SendBinary(M2C_SCENE_GET_OBJ_APPEAR_DATA, w, "scene_ins_id:" + scene_ins_id + ", count:" + roles.Count
                    + (texts.Count > 0 ? ", " + string.Join("; ", texts) : ""));
            }

            /// <summary>
            /// The appearance-data request (ObjectModel.SendGetObjAppearData: sceneinsid, data = aoi ids joined by ","):
            /// the appearance data of those ids this server knows (the role of this connection, the roles of the
            /// appear command); the others are left out.
            /// </summary>
            void OnGetObjAppearData(JsonObject req)
            {
                int scene_ins_id = req != null ? (int)RoleStore.GetLong(req, "sceneinsid", SCENE_INS_ID) : SCENE_INS_ID;
                string data = req != null ? RoleStore.GetString(req, "data", "") : "";
                var roles = new List<JsonObject>();
                JsonObject role = _gcid != 0 ? _server.Roles.FindRole(_account, _gcid) : null;
                foreach (string s in data.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int aoi_id;
                    if (int.TryParse(s.Trim(), out aoi_id) && role != null && aoi_id == _aoi_id && scene_ins_id == SCENE_INS_ID)
                        roles.Add(role);
                    else if (scene_ins_id == SCENE_INS_ID && _server.FindOther(aoi_id) != null)
                        roles.Add(_server.FindOther(aoi_id));
                }
                SendAppearData(scene_ins_id, roles);
            }

            /// <summary>
            /// An object as ObjData.ReadBinary reads it: aoi_id, aoi_type, x, y (coords), mtime (i16), direction (i16),
            /// zhenyin (i32), ways flag (0: not moving), speed (a byte, in 1/10000 units a ms), hp (i64), base_id,
            /// master_aoi_id, and for a player its pets' hp (i64, i64). Returns the values for the log.
            /// </summary>
            string WriteObjData(PbCodec.BinWriter w, JsonObject role)
            {
                int aoi_type = _server.GameConst("entity.AoiObjectType", "AOI_OBJECT_TYPE_ID_PLAYER", 1);
                float x = RoleStore.GetLong(role, "x", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_X", 29));
                float y = RoleStore.GetLong(role, "y", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_Y", 20));
                int direction = (int)RoleStore.GetLong(role, "direction", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_DIRECTION", 60));
                // the role's speed (entity.CharacterDefs, units a second) as ObjData takes it (speed / 10000 units a ms)
                int speed = (int)RoleStore.GetLong(role, "speed", _server.GameConst("entity.CharacterDefs", "CAHRACTER_DEFAULT_SPEED", 6)) * 10;
                long hp = RoleStore.GetLong(role, "hp", ROLE_HP);
                int aoi_id = (int)RoleStore.GetLong(role, "aoi_id", _aoi_id);
                w.Int32(aoi_id).Byte(aoi_type).Coord(x).Coord(y);
                w.Int16(APPEAR_TIME).Int16(direction).Int32((int)RoleStore.GetLong(role, "zhenyin"));
                w.Byte(0);
                w.Byte(speed);
                w.Int64(hp);
                w.Int32(0).Int32(0);
                w.Int64(0).Int64(0);
                return "aoi_id:" + aoi_id + ", aoi_type:" + aoi_type + ", pos:" + x + "," + y + ", mtime:" + APPEAR_TIME
                    + ", direction:" + direction + ", speed:" + speed + ", hp:" + hp;
            }

            /// <summary>
            /// A role's appearance as ObjAppearData.ReadAppearData reads it: aoi_id, aoi_type, then RoleAppearData.ReadBinary:
            /// ctime, base_id, buffers (count byte), max_hp, nick, prof, gender, weapon, avatar, horse, pets' max hp, level,
            /// wing, gcid, protect flags, title, gang, area, expires, goddess, gang title/job, vip, badge, shenbing, lover,
            /// spirit, dragon star/stamp, suite, foot, yueqi levels (one above the level), goddess horse, dragon train, hair
            /// colour, hairstyle, cloth colour, head picture, zhufu. Returns the values for the log.
            /// </summary>
            string WriteRoleAppearData(PbCodec.BinWriter w, JsonObject role)
            {
                int aoi_type = _server.GameConst("entity.AoiObjectType", "AOI_OBJECT_TYPE_ID_PLAYER", 1);
                string nick = RoleStore.GetString(role, "nick", "");
                long max_hp = RoleStore.GetLong(role, "max_hp", ROLE_HP);
                int prof = (int)RoleStore.GetLong(role, "prof", 1);
                int gender = (int)RoleStore.GetLong(role, "gender", 1);
                int level = (int)RoleStore.GetLong(role, "level", 1);
                long gcid = RoleStore.GetLong(role, "gcid");
                int aoi_id = (int)RoleStore.GetLong(role, "aoi_id", _aoi_id);
                w.Int32(aoi_id).Byte(aoi_type);
                w.Int32(APPEAR_TIME).Int32(0);                  // ctime (= the object's mtime), base_id
                w.Byte(0);                                      // no buffers
                w.Int64(max_hp).String(nick).Byte(prof).Byte(gender);
                w.Int32((int)RoleStore.GetLong(role, "weaponid")).Int32((int)RoleStore.GetLong(role, "avatar_id")).Int32((int)RoleStore.GetLong(role, "horse_id"));
                w.Int64(0).Int64(0);                            // pets' max hp
                w.Byte(level).Int32((int)RoleStore.GetLong(role, "wing_equip_id")).UInt64((ulong)gcid);
                w.Byte(0);                                      // no protect times, no horse skin
                w.Int32(0).Int32(0).Int32(0).Int32(0).Int32(0); // title, gang_id, area_id, weapon_expire, partical_expire
                w.UInt16(0).UInt16(0);                          // goddess id, level
                w.String("").Int16(0);                          // gang title, job
                w.Byte((int)RoleStore.GetLong(role, "vip")).Int16(0).Byte(0);
                w.Int32(0).String("").Int32(0);                 // shenbing, lover nick, spirit
                w.Int16(0).Byte(0).Byte(0).Int32(0);            // dragon star, stamp, suite, foot
                w.Byte(0).Byte(0).Byte(0).Byte(0);              // yueqi level, yueqi nv level + 1, goddess horse, dragon train
                w.Byte((int)RoleStore.GetLong(role, "hair_color")).Byte((int)RoleStore.GetLong(role, "hairstyle"))
                    .Byte((int)RoleStore.GetLong(role, "cloth_color")).Byte((int)RoleStore.GetLong(role, "picture"));
                w.Byte(0).Byte(0);                              // zhufu, new yueqi nv level + 1
                return "aoi_id:" + aoi_id + ", nick:" + nick + ", prof:" + prof + ", gender:" + gender + ", level:" + level
                    + ", gcid:" + gcid + ", max_hp:" + max_hp;
            }

            /// <summary>A Binary body, logged with the values it holds.</summary>
            void SendBinary(int op, PbCodec.BinWriter w, string text)
            {
                byte[] body = w.ToArray();
                _server.Log("#" + id + " answer op:" + op + " " + _server.S2CName(op) + ", enc:Binary" + (PBC_BIN_OPS.Contains(op) ? " (PBC)" : "")
                    + " " + body.Length + " bytes, " + text);
                Send(op, ENC_BINARY, body);
            }
        }
    }
}
