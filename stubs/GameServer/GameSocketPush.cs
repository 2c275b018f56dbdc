// Stand-in for the game's server: console commands of the game socket (lines from Program's stdin), that push any
// server message to the connected clients, so each feature can be driven from input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class GameSocketServer
    {
        /// <summary>
        /// push &lt;PBClassName&gt; [field=value ...]
        ///     a PB message of GamePlugins (its class name with the namespace, e.g. PackCharacter.M2C_CHARACTER_GET_CHARACTER_BASE,
        ///     or the bare name when no other class has it), encoded by the game's codec and sent with the OpCodes_S2C
        ///     opcode of the class's name. A value is text for int/long/string/bool/float fields, JSON for a nested
        ///     message, list or int hash ({"1":..}); a field path reaches into nested messages (ch.nick=Abc); quote a
        ///     value with spaces ("a b"); JSON may hold spaces.
        /// push &lt;opcode-name-or-number&gt; [{json}]
        ///     a JSON message (OpCodes_S2C name or number), {} when none is given.
        /// appear &lt;gcid&gt; &lt;nick&gt; [prof] [gender] [x y [zhenyin]]
        ///     another role (prof and gender 1 when not given) appears in the scene of the logged-in roles, beside
        ///     each role's place (x+2) when no x y is given, on side zhenyin (0 when not given) (GameSocketAppear.cs);
        ///     the stand-in answers its appearance data.
        /// clients
        ///     the connected clients.
        /// Each goes to the registered clients the message is for (see Targets); the log tells what was sent.
        /// </summary>
        bool OnCommand(string line)
        {
            string cmd, rest;
            SplitFirst(line, out cmd, out rest);
            if (cmd == "push")
            {
                Push(rest);
                return true;
            }
            if (cmd == "appear")
            {
                Appear(rest);
                return true;
            }
            if (cmd == "clients")
            {
                lock (_conns)
                {
                    if (_conns.Count == 0)
                        Log("clients: none");
                    foreach (Connection c in _conns)
                        Log("clients: #" + c.id + (c.IsRegistered ? " account:" + c.Account : " (not registered)") + (c.Gcid != 0 ? " gcid:" + c.Gcid : ""));
                }
                return true;
            }
            return false;
        }

        static void SplitFirst(string line, out string first, out string rest)
        {
            line = line.Trim();
            int sp = 0;
            while (sp < line.Length && !char.IsWhiteSpace(line[sp])) sp++;
            first = line.Substring(0, sp);
            rest = line.Substring(sp).Trim();
        }

        /// <summary>The registered connections a message goes to: one named PK... to the PK sockets (no role logged in
        /// there), the others to the sockets with a role logged in; all registered ones when none is of that kind.</summary>
        List<Connection> Targets(string msg_name)
        {
            var all = new List<Connection>();
            var kind = new List<Connection>();
            bool pk = msg_name.StartsWith("PK", StringComparison.Ordinal);
            lock (_conns)
                foreach (Connection c in _conns)
                    if (c.IsRegistered)
                    {
                        all.Add(c);
                        if ((c.Gcid == 0) == pk) kind.Add(c);
                    }
            return kind.Count > 0 ? kind : all;
        }

        /// <summary>An OpCodes_S2C opcode by name or number, or -1.</summary>
        int S2COpcode(string text)
        {
            int op;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out op))
                return op >= 0 && op <= ushort.MaxValue ? op : -1;
            if (Codec != null && Codec.S2CValues.TryGetValue(text, out op))
                return op;
            return -1;
        }

        public void Push(string args)
        {
            string name, rest;
            SplitFirst(args, out name, out rest);
            if (name.Length == 0)
            {
                Log("push: usage: push <PBClassName> [field=value ...] | push <opcode-name-or-number> [{json}]");
                return;
            }
            int op = S2COpcode(name);
            bool is_json = op >= 0 && name.IndexOf('.') < 0 && (rest.Length == 0 || rest.StartsWith("{"));
            if (is_json)
                PushJson(name, op, rest);
            else
                PushPb(name, rest);
        }

        void PushJson(string name, int op, string text)
        {
            JsonObject ht;
            try
            {
                ht = text.Length == 0 ? new JsonObject() : JsonNode.Parse(text) as JsonObject;
            }
            catch (Exception e)
            {
                Log("push " + name + ": bad JSON: " + e.Message);
                return;
            }
            if (ht == null)
            {
                Log("push " + name + ": the JSON must be an object");
                return;
            }
            List<Connection> targets = Targets(S2CName(op));
            Log("push op:" + op + " " + S2CName(op) + " (JSON) to " + Describe(targets) + ": " + ht.ToJsonString());
            foreach (Connection c in targets)
            {
                // a scene entry goes where the role is logged in (not to its PK socket), and the role's appearance follows it
                if (op == M2C_SCENE_ENTRY && c.Gcid == 0)
                    continue;
                try
                {
                    c.SendJson(op, (JsonObject)ht.DeepClone(), "push");
                    if (op == M2C_SCENE_ENTRY)
                        c.SendRoleAppear();
                }
                catch (Exception e) { Log("push to #" + c.id + " failed: " + e.Message); }
            }
        }

        void PushPb(string class_name, string rest)
        {
            if (Codec == null)
            {
                Log("push " + class_name + ": no GamePlugins codec (GamePlugins.dll not built?)");
                return;
            }
            string err;
            Type t = Codec.FindMessage(class_name, out err);
            if (t == null)
            {
                Log("push " + class_name + ": " + err + (S2COpcode(class_name) >= 0 ? " (a JSON message takes {json})" : ""));
                return;
            }
            int op;
            if (!Codec.S2CValues.TryGetValue(t.Name, out op))
            {
                Log("push " + t.FullName + ": no OpCodes_S2C named " + t.Name);
                return;
            }
            object msg = Codec.NewMessage(t);
            List<string> tokens;
            if (!Tokenize(rest, out tokens, out err))
            {
                Log("push " + t.FullName + ": " + err);
                return;
            }
            foreach (string tok in tokens)
            {
                int eq = tok.IndexOf('=');
                if (eq <= 0)
                {
                    Log("push " + t.FullName + ": expected field=value, got " + tok);
                    return;
                }
                err = Codec.SetField(msg, tok.Substring(0, eq), tok.Substring(eq + 1));
                if (err != null)
                {
                    Log("push " + t.FullName + ": " + err);
                    return;
                }
            }
            byte[] check = Codec.Encode(msg, out err);
            if (check == null)
            {
                Log("push " + t.FullName + ": " + err);
                return;
            }
            List<Connection> targets = Targets(t.Name);
            JsonNode j = Codec.ToJson(msg);
            Log("push op:" + op + " " + S2CName(op) + " " + t.FullName + " (PB, " + check.Length + " bytes) to " + Describe(targets)
                + ": " + (j != null ? j.ToJsonString() : "{}"));
            foreach (Connection c in targets)
            {
                try { c.SendPb(op, msg, "push"); }
                catch (Exception e) { Log("push to #" + c.id + " failed: " + e.Message); }
            }
        }

        static string Describe(List<Connection> targets)
        {
            if (targets.Count == 0)
                return "no client (none connected and registered)";
            var sb = new StringBuilder();
            foreach (Connection c in targets)
                sb.Append(sb.Length > 0 ? ", #" : "#").Append(c.id);
            return sb.ToString();
        }

        /// <summary>Splits at white space outside double quotes and outside {} / [] (JSON values may hold spaces).</summary>
        static bool Tokenize(string text, out List<string> tokens, out string err)
        {
            tokens = new List<string>();
            err = null;
            var cur = new StringBuilder();
            int depth = 0;
            bool in_str = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (in_str)
                {
                    cur.Append(c);
                    if (c == '\\' && i + 1 < text.Length)
                        cur.Append(text[++i]);
                    else if (c == '"')
                        in_str = false;
                    continue;
                }
                if (c == '"') in_str = true;
                else if (c == '{' || c == '[') depth++;
                else if (c == '}' || c == ']') depth--;
                if (char.IsWhiteSpace(c) && depth <= 0)
                {
                    if (cur.Length > 0) tokens.Add(cur.ToString());
                    cur.Clear();
                    continue;
                }
                cur.Append(c);
            }
            if (in_str || depth != 0)
            {
                err = "unbalanced quotes or brackets";
                return false;
            }
            if (cur.Length > 0) tokens.Add(cur.ToString());
            return true;
        }
    }
}
