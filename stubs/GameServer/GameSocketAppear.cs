// Stand-in for the game's server: another role in the scene of the logged-in roles (the console's `appear` command).
// The role shows by its AOI appearance (M2C_SCENE_OBJ_APPEAR, written by the scene's own writer); the client then asks
// its appearance data (C2M_SCENE_GET_OBJ_APPEAR_DATA), which OnGetObjAppearData answers from the roles kept here.
// The role stands still: no AI, no movement; it stays in the stand-in's one scene instance.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        /// <summary>The roles of the appear command by aoi id (the gcid's last six digits, as the logged-in roles').</summary>
        readonly Dictionary<int, JsonObject> _others = new Dictionary<int, JsonObject>();

        /// <summary>A role of the appear command by aoi id (a copy), or null.</summary>
        JsonObject FindOther(int aoi_id)
        {
            lock (_others)
            {
                JsonObject role;
                return _others.TryGetValue(aoi_id, out role) ? (JsonObject)role.DeepClone() : null;
            }
        }

        /// <summary>appear &lt;gcid&gt; &lt;nick&gt; [prof] [gender] [x y [zhenyin]]</summary>
        void Appear(string args)
        {
            string[] a = args.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            long gcid;
            var num = new long[5];
            bool ok = a.Length >= 2 && a.Length != 5 && a.Length <= 7 && long.TryParse(a[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out gcid) && gcid > 0;
            for (int i = 2; ok && i < a.Length; i++)
                ok = long.TryParse(a[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out num[i - 2]);
            if (!ok)
            {
                Log("appear: usage: appear <gcid> <nick> [prof] [gender] [x y [zhenyin]]");
                return;
            }
            gcid = long.Parse(a[0], CultureInfo.InvariantCulture);
            var role = new JsonObject
            {
                ["gcid"] = gcid,
                ["nick"] = a[1],
                ["prof"] = a.Length > 2 ? num[0] : 1,
                ["gender"] = a.Length > 3 ? num[1] : 1,
                ["aoi_id"] = gcid % 1000000,
            };
            if (a.Length >= 6)
            {
                role["x"] = num[2];
                role["y"] = num[3];
            }
            if (a.Length == 7)
                role["zhenyin"] = num[4];   // its side (ObjData.zhenyin): another side's role is an enemy in the war scenes
            lock (_others)
                _others[(int)(gcid % 1000000)] = role;
            var targets = new List<Connection>();
            lock (_conns)
                foreach (Connection c in _conns)
                    if (c.IsRegistered && c.Gcid != 0)
                        targets.Add(c);
            Log("appear " + role.ToJsonString() + " to " + Describe(targets));
            foreach (Connection c in targets)
            {
                try { c.SendOtherAppear((JsonObject)role.DeepClone()); }
                catch (Exception e) { Log("appear to #" + c.id + " failed: " + e.Message); }
            }
        }

        partial class Connection
        {
            /// <summary>Another role's AOI appearance in this role's scene, beside this role (x+2) when it has no place.</summary>
            public void SendOtherAppear(JsonObject other)
            {
                if (RoleStore.GetLong(other, "aoi_id") == _aoi_id)
                {
                    _server.Log("#" + id + " appear: aoi id " + _aoi_id + " is this role's own");
                    return;
                }
                if (other["x"] == null)
                {
                    JsonObject role = _server.Roles.FindRole(_account, _gcid);
                    other["x"] = RoleStore.GetLong(role, "x", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_X", 29)) + 2;
                    other["y"] = RoleStore.GetLong(role, "y", _server.GameConst("entity.CharacterDefs", "CHARACTER_DEFAULT_POS_Y", 20));
                }
                PbCodec.BinWriter w = _server.Codec.NewBinWriter(PBC_BIN_OPS.Contains(M2C_SCENE_OBJ_APPEAR));
                w.Int32(SCENE_INS_ID).UInt16(1);
                string text = WriteObjData(w, other);
                SendBinary(M2C_SCENE_OBJ_APPEAR, w, "scene_ins_id:" + SCENE_INS_ID + ", count:1, " + text);
            }
        }
    }
}
