// Stand-in for the game's server: the roles file (accounts and their roles), read at each request and written back
// when a role is created or logs in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// A JSON file { "account": [ role, ... ], ... }. A role has the fields of entity.CharacterListBase (gcid, nick,
    /// gender, prof, level, vip, picture, hair_color, hairstyle, cloth_color ..., the role list hands them out as they
    /// are) and the server's own: scene, x, y (where it enters the game). Any other field named like a field of
    /// PackCharacter.Character (hp, max_hp, speed ...) goes into the character base at login. An account not in the
    /// file has no roles; the file may be missing or hold {}.
    /// </summary>
    public class RoleStore
    {
        /// <summary>The first gcid handed out when the file has none higher.</summary>
        public const long FIRST_GCID = 10001;

        public string FilePath;

        readonly object _lock = new object();

        public RoleStore(string file_path)
        {
            FilePath = file_path;
        }

        JsonObject Read()
        {
            if (FilePath == null || !File.Exists(FilePath))
                return new JsonObject();
            string text = File.ReadAllText(FilePath);
            if (string.IsNullOrWhiteSpace(text))
                return new JsonObject();
            return JsonNode.Parse(text) as JsonObject ?? new JsonObject();
        }

        void Write(JsonObject all)
        {
            var opts = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, all.ToJsonString(opts) + "\n");
        }

        /// <summary>The roles of an account (copies); an empty list when it has none.</summary>
        public JsonArray GetRoles(string account)
        {
            var roles = new JsonArray();
            if (account == null)
                return roles;
            lock (_lock)
            {
                JsonArray list = Read()[account] as JsonArray;
                if (list != null)
                    foreach (JsonNode role in list)
                        roles.Add(role != null ? role.DeepClone() : null);
            }
            return roles;
        }

        /// <summary>A role of the account by gcid (a copy), or null.</summary>
        public JsonObject FindRole(string account, long gcid)
        {
            foreach (JsonNode role in GetRoles(account))
                if (role is JsonObject && GetLong(role, "gcid") == gcid)
                    return (JsonObject)role;
            return null;
        }

        /// <summary>True when any account has a role of this nick.</summary>
        public bool NickTaken(string nick)
        {
            lock (_lock)
            {
                foreach (var kv in Read())
                {
                    JsonArray list = kv.Value as JsonArray;
                    if (list == null) continue;
                    foreach (JsonNode role in list)
                    {
                        JsonObject o = role as JsonObject;
                        JsonValue v = o != null ? o["nick"] as JsonValue : null;
                        string s;
                        if (v != null && v.TryGetValue(out s) && string.Equals(s, nick, StringComparison.OrdinalIgnoreCase))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Adds a role to the account with a new gcid (one above the highest in the file) and writes the file; returns the gcid.</summary>
        public long AddRole(string account, JsonObject role)
        {
            lock (_lock)
            {
                JsonObject all = Read();
                long gcid = FIRST_GCID - 1;
                foreach (var kv in all)
                {
                    JsonArray l = kv.Value as JsonArray;
                    if (l == null) continue;
                    foreach (JsonNode r in l)
                        gcid = Math.Max(gcid, GetLong(r, "gcid"));
                }
                gcid++;
                role["gcid"] = gcid;
                JsonArray list = all[account] as JsonArray;
                if (list == null)
                    all[account] = list = new JsonArray();
                list.Add(role.DeepClone());
                Write(all);
                return gcid;
            }
        }

        /// <summary>Changes a role of the account in the file (e.g. its last login time); false when it has no such role.</summary>
        public bool UpdateRole(string account, long gcid, Action<JsonObject> change)
        {
            lock (_lock)
            {
                JsonObject all = Read();
                JsonArray list = account != null ? all[account] as JsonArray : null;
                if (list == null)
                    return false;
                foreach (JsonNode r in list)
                {
                    if (r is JsonObject && GetLong(r, "gcid") == gcid)
                    {
                        change((JsonObject)r);
                        Write(all);
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>A number field of a JSON object (a number or a numeric string), or def.</summary>
        public static long GetLong(JsonNode obj, string key, long def = 0)
        {
            JsonObject o = obj as JsonObject;
            JsonValue v = o != null ? o[key] as JsonValue : null;
            if (v == null) return def;
            long l; double d; string s;
            if (v.TryGetValue(out l)) return l;
            if (v.TryGetValue(out d)) return (long)d;
            if (v.TryGetValue(out s) && long.TryParse(s, out l)) return l;
            return def;
        }

        public static string GetString(JsonNode obj, string key, string def = null)
        {
            JsonObject o = obj as JsonObject;
            JsonValue v = o != null ? o[key] as JsonValue : null;
            if (v == null) return def;
            string s;
            if (v.TryGetValue(out s)) return s;
            return v.ToJsonString();
        }
    }
}
