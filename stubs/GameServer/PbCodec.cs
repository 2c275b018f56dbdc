// Stand-in for the game's server: GamePlugins' own PB codec (PBEncode.CPBEncode / PBDecode.CPBDecode), its message
// classes and opcode enums, loaded by reflection from the GamePlugins.dll the server hands out, in a load context
// of their own. It builds messages from field values or JSON, encodes and decodes them, and turns them into JSON
// for the log. Field names and numbers are the message classes' own (GetPBMsgInfo); nothing here knows a message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.Json.Nodes;

namespace GameServer
{
    public class PbCodec
    {
        /// <summary>The GamePlugins.dll and the assemblies beside it (GameBase, UnityEngine stand-in ...), read from memory so the files stay free.</summary>
        class PluginContext : AssemblyLoadContext
        {
            readonly string _dir;

            public PluginContext(string dir) : base("GameServer.PbCodec")
            {
                _dir = dir;
            }

            protected override Assembly Load(AssemblyName name)
            {
                string path = Path.Combine(_dir, name.Name + ".dll");
                if (!File.Exists(path))
                    return null;
                using (var fs = File.OpenRead(path))
                    return LoadFromStream(fs);
            }
        }

        const BindingFlags PUBLIC_INSTANCE = BindingFlags.Public | BindingFlags.Instance;

        readonly Assembly _asm;
        readonly Type _t_ipbdata;
        readonly Type _t_writer;
        readonly Type _t_encode;
        readonly Type _t_decode;
        readonly MethodInfo _m_encode;
        readonly MethodInfo _m_decode;
        readonly Dictionary<string, List<Type>> _by_simple_name = new Dictionary<string, List<Type>>();
        readonly object _lock = new object();

        /// <summary>OpCodes_C2S / OpCodes_S2C: value -> name and name -> value.</summary>
        public readonly Dictionary<int, string> C2SNames;
        public readonly Dictionary<int, string> S2CNames;
        public readonly Dictionary<string, int> S2CValues = new Dictionary<string, int>(StringComparer.Ordinal);

        public PbCodec(string dll_path)
        {
            var ctx = new PluginContext(Path.GetDirectoryName(Path.GetFullPath(dll_path)));
            using (var fs = File.OpenRead(dll_path))
                _asm = ctx.LoadFromStream(fs);
            _t_ipbdata = Need("PBBase.IPBData");
            _t_writer = Need("BinByteBufWriter");
            _t_encode = Need("PBEncode.CPBEncode");
            _t_decode = Need("PBDecode.CPBDecode");
            Type t_info = Need("PBBase.CPBMessageInfo");
            Type t_ref_string = typeof(string).MakeByRefType();
            // CPBEncode.Encode(CPBMessageInfo, IPBData, ref string strErr, ref string strTableTxt, BinByteBufWriter)
            _m_encode = _t_encode.GetMethod("Encode", new[] { t_info, _t_ipbdata, t_ref_string, t_ref_string, _t_writer });
            // CPBDecode.Decode(CPBMessageInfo, ref int pos, ref string strErr, ref string strTableTxt, byte[] buf, int end)
            _m_decode = _t_decode.GetMethod("Decode", new[] { t_info, typeof(int).MakeByRefType(), t_ref_string, t_ref_string, typeof(byte[]), typeof(int) });
            if (_m_encode == null || _m_decode == null)
                throw new MissingMethodException("CPBEncode.Encode / CPBDecode.Decode");

            C2SNames = EnumNames("OpCodes_C2S");
            S2CNames = EnumNames("OpCodes_S2C");
            if (S2CNames != null)
                foreach (var kv in S2CNames)
                    S2CValues[kv.Value] = kv.Key;

            // the message classes by their own name (a few names stand in two namespaces)
            Type[] types;
            try
            {
                types = _asm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type t in types)
            {
                if (t == null || t.IsAbstract || !_t_ipbdata.IsAssignableFrom(t) || t == _t_ipbdata)
                    continue;
                List<Type> list;
                if (!_by_simple_name.TryGetValue(t.Name, out list))
                    _by_simple_name[t.Name] = list = new List<Type>();
                list.Add(t);
            }
        }

        public int MessageClassCount { get { return _by_simple_name.Count; } }

        Type Need(string name)
        {
            Type t = _asm.GetType(name, false);
            if (t == null)
                throw new TypeLoadException(name + " not found in GamePlugins.dll");
            return t;
        }

        Dictionary<int, string> EnumNames(string enum_name)
        {
            Type t = _asm.GetType(enum_name, false);
            if (t == null || !t.IsEnum)
                return null;
            var names = new Dictionary<int, string>();
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                int v = Convert.ToInt32(f.GetRawConstantValue());
                if (!names.ContainsKey(v)) names[v] = f.Name;
            }
            return names;
        }

        /// <summary>A constant of a GamePlugins class or enum (e.g. "entity.CharacterDefs", "CHARACTER_DEFAULT_SCENE_ID"), or def.</summary>
        public int GetConst(string type_name, string name, int def)
        {
            Type t = _asm.GetType(type_name, false);
            FieldInfo f = t != null ? t.GetField(name, BindingFlags.Public | BindingFlags.Static) : null;
            if (f == null || !f.IsLiteral)
                return def;
            return Convert.ToInt32(f.GetRawConstantValue(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A message class by its name in GamePlugins: with its namespace ("PackCharacter.M2C_CHARACTER_GET_CHARACTER_BASE"),
        /// or its own name when only one class has it. err says why when none is found.
        /// </summary>
        public Type FindMessage(string name, out string err)
        {
            err = null;
            Type t = _asm.GetType(name, false);
            if (t != null && _t_ipbdata.IsAssignableFrom(t) && t != _t_ipbdata)
                return t;
            List<Type> list;
            if (_by_simple_name.TryGetValue(name, out list))
            {
                if (list.Count == 1)
                    return list[0];
                var full = new List<string>();
                foreach (Type x in list) full.Add(x.FullName);
                err = "several message classes are named " + name + ": " + string.Join(", ", full);
                return null;
            }
            err = "no PB message class " + name + " in GamePlugins";
            return null;
        }

        /// <summary>The message class named like an opcode (a PB message's class has its opcode's name), or null.</summary>
        public Type FindMessageForOp(string op_name)
        {
            List<Type> list;
            if (op_name != null && _by_simple_name.TryGetValue(op_name, out list) && list.Count == 1)
                return list[0];
            return null;
        }

        // ---- message info (GetPBMsgInfo) ----

        /// <summary>A field of a message (CPBFieldInfo), as read here.</summary>
        public class Field
        {
            public int id;
            public string name;
            public bool repeat;
            public bool optional;
            public bool int_hash;
            public int data_type;
            public Type create_type;
            public PropertyInfo prop;   // null: the class has no property of the field's name (a hidden name)
        }

        readonly Dictionary<Type, List<Field>> _fields = new Dictionary<Type, List<Field>>();

        object MsgInfo(Type t)
        {
            MethodInfo m = t.GetMethod("GetPBMsgInfo", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
            if (m == null)
                throw new MissingMethodException(t.FullName + " has no GetPBMsgInfo");
            return m.Invoke(null, null);
        }

        public List<Field> Fields(Type t)
        {
            List<Field> list;
            lock (_fields)
                if (_fields.TryGetValue(t, out list))
                    return list;
            object info = MsgInfo(t);
            Type ti = info.GetType();
            int max = (int)ti.GetMethod("GetMaxFieldId").Invoke(info, null);
            MethodInfo by_id = ti.GetMethod("GetFldInfoById");
            list = new List<Field>();
            for (uint i = 1; i <= max; i++)
            {
                object fi = by_id.Invoke(info, new object[] { i });
                if (fi == null) continue;
                Type tf = fi.GetType();
                var f = new Field();
                f.id = (int)tf.GetField("fld_id").GetValue(fi);
                f.name = (string)tf.GetField("strFldName").GetValue(fi);
                f.repeat = (bool)tf.GetField("bRepeat").GetValue(fi);
                f.optional = (bool)tf.GetField("bOptional").GetValue(fi);
                f.int_hash = (bool)tf.GetField("bIsIntHash").GetValue(fi);
                f.data_type = (int)tf.GetField("iDataType").GetValue(fi);
                f.create_type = (Type)tf.GetField("tpFldCreate").GetValue(fi);
                f.prop = f.name != null ? t.GetProperty(f.name, PUBLIC_INSTANCE) : null;
                list.Add(f);
            }
            lock (_fields)
                _fields[t] = list;
            return list;
        }

        Field FindField(Type t, string name)
        {
            foreach (Field f in Fields(t))
                if (f.name == name)
                    return f;
            return null;
        }

        // ---- building a message ----

        public object NewMessage(Type t)
        {
            return Activator.CreateInstance(t);
        }

        public bool IsMessage(Type t)
        {
            return t != null && _t_ipbdata.IsAssignableFrom(t);
        }

        /// <summary>
        /// Sets a field from command-line text: "name" or a path into nested messages ("ch.nick"); a simple field takes
        /// the text as it is (int, long, string, bool, float ...), a list, int hash or message takes JSON. null when set, else why not.
        /// </summary>
        public string SetField(object msg, string path, string text)
        {
            string[] parts = path.Split('.');
            object cur = msg;
            for (int i = 0; i < parts.Length; i++)
            {
                Type t = cur.GetType();
                Field f = FindField(t, parts[i]);
                if (f == null)
                    return t.Name + " has no field " + parts[i];
                if (f.prop == null)
                    return t.Name + " field " + f.name + " has no property of that name (hidden name)";
                if (i < parts.Length - 1)
                {
                    if (!IsMessage(f.prop.PropertyType))
                        return t.Name + "." + f.name + " is not a message";
                    object sub = f.prop.GetValue(cur, null);
                    if (sub == null)
                    {
                        sub = NewMessage(f.prop.PropertyType);
                        f.prop.SetValue(cur, sub, null);
                    }
                    cur = sub;
                    continue;
                }
                try
                {
                    Type pt = f.prop.PropertyType;
                    Type simple = Nullable.GetUnderlyingType(pt) ?? pt;
                    object value;
                    if (IsSimple(simple) && !(simple == typeof(string) && text.StartsWith("\"")))
                        value = ParseSimple(text, simple);
                    else
                        value = FromJson(JsonNode.Parse(text), pt, f);
                    f.prop.SetValue(cur, value, null);
                }
                catch (Exception e)
                {
                    return t.Name + "." + f.name + ": " + (e.InnerException ?? e).Message;
                }
            }
            return null;
        }

        static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t.IsEnum;
        }

        static object ParseSimple(string text, Type t)
        {
            if (t == typeof(string))
                return text;
            if (t == typeof(bool))
            {
                if (text == "1") return true;
                if (text == "0") return false;
                return bool.Parse(text);
            }
            if (t.IsEnum)
                return Enum.Parse(t, text);
            return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
        }

        /// <summary>A value of type t from JSON: numbers, strings, bools, messages (objects by field name), lists (arrays), int hashes (objects by int key).</summary>
        public object FromJson(JsonNode node, Type t, Field field = null)
        {
            if (node == null)
                return null;
            Type simple = Nullable.GetUnderlyingType(t) ?? t;
            if (simple == typeof(byte[]))
            {
                if (node is JsonArray)
                {
                    var arr = (JsonArray)node;
                    var bytes = new byte[arr.Count];
                    for (int i = 0; i < bytes.Length; i++) bytes[i] = arr[i].GetValue<byte>();
                    return bytes;
                }
                return Convert.FromBase64String(node.GetValue<string>());
            }
            if (IsSimple(simple))
            {
                var v = node as JsonValue;
                if (v == null)
                    throw new FormatException("expected a value for " + simple.Name);
                if (simple == typeof(string))
                {
                    string s;
                    return v.TryGetValue(out s) ? s : v.ToJsonString();
                }
                bool b;
                if (simple == typeof(bool) && v.TryGetValue(out b))
                    return b;
                string text = v.ToJsonString();
                if (text.StartsWith("\"")) text = v.GetValue<string>();
                return ParseSimple(text, simple);
            }
            if (IsMessage(simple))
            {
                var obj = node as JsonObject;
                if (obj == null)
                    throw new FormatException("expected an object for " + simple.Name);
                object msg = NewMessage(simple);
                foreach (var kv in obj)
                {
                    Field f = FindField(simple, kv.Key);
                    if (f == null)
                        throw new FormatException(simple.Name + " has no field " + kv.Key);
                    if (f.prop == null)
                        throw new FormatException(simple.Name + " field " + f.name + " has no property of that name (hidden name)");
                    f.prop.SetValue(msg, FromJson(kv.Value, f.prop.PropertyType, f), null);
                }
                return msg;
            }
            if (simple.IsGenericType && simple.GetGenericTypeDefinition() == typeof(List<>))
            {
                var arr = node as JsonArray;
                if (arr == null)
                    throw new FormatException("expected an array for " + (field != null ? field.name : simple.Name));
                Type et = simple.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(simple);
                foreach (JsonNode item in arr)
                    list.Add(FromJson(item, et));
                return list;
            }
            if (simple == typeof(Hashtable))
            {
                var obj = node as JsonObject;
                if (obj == null)
                    throw new FormatException("expected an object (int keys) for " + (field != null ? field.name : "a hash"));
                Type vt = field != null && field.create_type != null && field.create_type != typeof(Hashtable) ? field.create_type : typeof(int);
                var ht = new Hashtable();
                foreach (var kv in obj)
                    ht[int.Parse(kv.Key, CultureInfo.InvariantCulture)] = FromJson(kv.Value, vt);
                return ht;
            }
            throw new FormatException("cannot make a " + simple.Name + " from JSON");
        }

        /// <summary>
        /// What the codec cannot write, through nested messages: fields whose class has no property of their name
        /// (hidden names), and fields whose property's getter throws when unset (a non-nullable getter over a nullable
        /// value: CPBEncode reads every field).
        /// </summary>
        void CheckEncodable(object msg, List<string> bad, List<string> unset)
        {
            Type t = msg.GetType();
            foreach (Field f in Fields(t))
            {
                if (f.prop == null)
                {
                    if (!f.optional) // an optional one is written as unset (ShownInfo)
                        bad.Add(t.Name + "." + f.name);
                    continue;
                }
                object v;
                try { v = f.prop.GetValue(msg, null); }
                catch (Exception)
                {
                    unset.Add(t.Name + "." + f.name);
                    continue;
                }
                if (v == null) continue;
                if (v is IList)
                {
                    foreach (object item in (IList)v)
                        if (item != null && IsMessage(item.GetType())) CheckEncodable(item, bad, unset);
                }
                else if (v is Hashtable)
                {
                    foreach (object item in ((Hashtable)v).Values)
                        if (item != null && IsMessage(item.GetType())) CheckEncodable(item, bad, unset);
                }
                else if (IsMessage(v.GetType()))
                    CheckEncodable(v, bad, unset);
            }
        }

        // ---- codec ----

        /// <summary>The message's bytes as GamePlugins' CPBEncode writes them (the body of a ProBuf packet), or null and err.</summary>
        public byte[] Encode(object msg, out string err)
        {
            var bad = new List<string>();
            var unset = new List<string>();
            CheckEncodable(msg, bad, unset);
            if (bad.Count > 0)
            {
                err = "cannot be encoded: the class has no property for field(s) " + string.Join(", ", bad) + " (names only hidden strings hold)";
                return null;
            }
            if (unset.Count > 0)
            {
                err = "cannot be encoded without field(s) " + string.Join(", ", unset) + " (their getters need a value: give them)";
                return null;
            }
            lock (_lock)
            {
                object info = ShownInfo(MsgInfo(msg.GetType()));
                object enc = Activator.CreateInstance(_t_encode);
                object bw = Activator.CreateInstance(_t_writer);
                var args = new object[] { info, msg, "", "", bw };
                bool ok;
                try
                {
                    ok = (bool)_m_encode.Invoke(enc, args);
                }
                catch (TargetInvocationException e)
                {
                    Exception inner = Innermost(e);
                    err = "encode threw " + inner.GetType().Name + ": " + inner.Message;
                    return null;
                }
                err = (string)args[2];
                if (!ok)
                    return null;
                byte[] buf = (byte[])_t_writer.GetMethod("GetBuffer").Invoke(bw, null);
                int len = (int)_t_writer.GetMethod("GetLength").Invoke(bw, null);
                var data = new byte[len];
                Array.Copy(buf, data, len);
                return data;
            }
        }

        readonly Dictionary<object, object> _shown_infos = new Dictionary<object, object>();

        /// <summary>
        /// The info a message is written with: CPBEncode reads each field through the property of its name, so the
        /// optional fields whose class has none (hidden names, never given) are left out, through nested messages,
        /// as unset fields are (the client's decoder skips absent optional fields).
        /// </summary>
        object ShownInfo(object info)
        {
            object shown;
            if (_shown_infos.TryGetValue(info, out shown))
                return shown;
            _shown_infos[info] = info;
            Type ti = info.GetType();
            Type t = (Type)ti.GetField("tpCreateMsg").GetValue(info);
            int max = (int)ti.GetMethod("GetMaxFieldId").Invoke(info, null);
            MethodInfo by_id = ti.GetMethod("GetFldInfoById");
            var kept = new List<object>();
            bool changed = false;
            for (uint i = 1; i <= max; i++)
            {
                object fi = by_id.Invoke(info, new object[] { i });
                if (fi == null) continue;
                Type tf = fi.GetType();
                if ((bool)tf.GetField("bOptional").GetValue(fi) && t.GetProperty((string)tf.GetField("strFldName").GetValue(fi), PUBLIC_INSTANCE) == null)
                {
                    changed = true;
                    continue;
                }
                object sub = tf.GetField("pMsgInfoRef").GetValue(fi);
                object sub_shown = sub == null ? null : ShownInfo(sub);
                if (sub_shown != sub)
                {
                    fi = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fi, null);
                    tf.GetField("pMsgInfoRef").SetValue(fi, sub_shown);
                    changed = true;
                }
                kept.Add(fi);
            }
            if (!changed)
                return info;
            shown = Activator.CreateInstance(ti);
            foreach (string name in new[] { "strMsgName", "strPkgName", "tpCreateMsg" })
                ti.GetField(name).SetValue(shown, ti.GetField(name).GetValue(info));
            foreach (object fi in kept)
                ti.GetMethod("AddFldInfo").Invoke(shown, new[] { fi });
            return _shown_infos[info] = shown;
        }

        static Exception Innermost(Exception e)
        {
            while (e.InnerException != null) e = e.InnerException;
            return e;
        }

        /// <summary>A message of class t decoded by GamePlugins' CPBDecode from buf[pos, end), or null and err.</summary>
        public object Decode(Type t, byte[] buf, int pos, int end, out string err)
        {
            lock (_lock)
            {
                object info = MsgInfo(t);
                object dec = Activator.CreateInstance(_t_decode);
                var args = new object[] { info, pos, "", "", buf, end };
                object msg;
                try
                {
                    msg = _m_decode.Invoke(dec, args);
                }
                catch (TargetInvocationException e)
                {
                    Exception inner = Innermost(e);
                    err = "decode threw " + inner.GetType().Name + ": " + inner.Message;
                    return null;
                }
                err = (string)args[2];
                return msg;
            }
        }

        /// <summary>A message as JSON, its set fields by name (for the log).</summary>
        public JsonNode ToJson(object value)
        {
            if (value == null)
                return null;
            Type t = value.GetType();
            if (IsMessage(t))
            {
                var obj = new JsonObject();
                foreach (Field f in Fields(t))
                {
                    if (f.prop == null) continue;
                    object v;
                    try { v = f.prop.GetValue(value, null); }
                    catch (Exception) { continue; }   // a getter of a non-nullable property over an unset field
                    if (v == null) continue;
                    obj[f.name] = ToJson(v);
                }
                return obj;
            }
            if (value is byte[])
                return JsonValue.Create(Convert.ToBase64String((byte[])value));
            if (value is Hashtable)
            {
                var obj = new JsonObject();
                foreach (DictionaryEntry de in (Hashtable)value)
                    obj[Convert.ToString(de.Key, CultureInfo.InvariantCulture)] = ToJson(de.Value);
                return obj;
            }
            if (value is IList)
            {
                var arr = new JsonArray();
                foreach (object item in (IList)value)
                    arr.Add(ToJson(item));
                return arr;
            }
            if (value is string) return JsonValue.Create((string)value);
            if (value is bool) return JsonValue.Create((bool)value);
            if (value is float) return JsonValue.Create((float)value);
            if (value is double) return JsonValue.Create((double)value);
            if (value is ulong) return JsonValue.Create((ulong)value);
            if (value is Enum) return JsonValue.Create(value.ToString());
            if (value.GetType().IsPrimitive) return JsonValue.Create(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return JsonValue.Create(value.ToString());
        }

        // ---- binary messages ----

        /// <summary>A body of a Binary message written by GamePlugins' own BinByteBufWriter (its PBC form or its plain form).</summary>
        public BinWriter NewBinWriter(bool pbc)
        {
            return new BinWriter(this, pbc);
        }

        /// <summary>
        /// GamePlugins' BinByteBufWriter: the writes a binary message's reader (BinByteBufReader) reads back, each by the
        /// writer's own method of that type (a PBC packet writes numbers as varints and coordinates as PBC coords).
        /// Numbers are written without the sign bit, as BinByteBufReader's plain reads take them.
        /// </summary>
        public class BinWriter
        {
            readonly PbCodec _codec;
            readonly object _bw;

            public BinWriter(PbCodec codec, bool pbc)
            {
                _codec = codec;
                _bw = Activator.CreateInstance(codec._t_writer);
                Call("SetPBC", new[] { typeof(bool) }, pbc);
            }

            object Call(string name, Type[] types, params object[] args)
            {
                MethodInfo m = _codec._t_writer.GetMethod(name, PUBLIC_INSTANCE, null, types, null);
                if (m == null)
                    throw new MissingMethodException("BinByteBufWriter." + name);
                lock (_codec._lock)
                {
                    object r = m.Invoke(_bw, args);
                    if (r is bool && !(bool)r)
                        throw new InvalidOperationException("BinByteBufWriter." + name + " failed");
                    return r;
                }
            }

            public BinWriter Byte(int v) { Call("WriteByte", new[] { typeof(byte) }, (byte)v); return this; }
            public BinWriter Int16(int v) { Call("WriteInt16", new[] { typeof(short), typeof(bool) }, (short)v, false); return this; }
            public BinWriter UInt16(int v) { Call("WriteUInt16", new[] { typeof(ushort) }, (ushort)v); return this; }
            public BinWriter Int32(int v) { Call("WriteInt32", new[] { typeof(int), typeof(bool) }, v, false); return this; }
            public BinWriter Int64(long v) { Call("WriteInt64", new[] { typeof(long), typeof(bool) }, v, false); return this; }
            public BinWriter UInt64(ulong v) { Call("WriteUInt64", new[] { typeof(ulong) }, v); return this; }
            public BinWriter Coord(float v) { Call("WriteCoord", new[] { typeof(float) }, v); return this; }
            public BinWriter String(string v) { Call("WriteString", new[] { typeof(string) }, v ?? ""); return this; }

            public byte[] ToArray()
            {
                byte[] buf = (byte[])Call("GetBuffer", Type.EmptyTypes);
                int len = (int)Call("GetLength", Type.EmptyTypes);
                var data = new byte[len];
                if (len > 0)
                    Array.Copy(buf, data, len);
                return data;
            }
        }
    }
}
