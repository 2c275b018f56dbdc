/*
 * Defines three message types, each keeping its values in private backing fields and describing
 * its layout through a static GetPBMsgInfo that builds a CPBMessageInfo on first use and caches it
 * per type. M2C_GODDESS_MIHUI_BATTLE_INFO nests C2M_GODDESS_HIHUI_UPLOAD as field 2, so building
 * its description calls the nested type's GetPBMsgInfo and embeds that cached object. Integer
 * properties throw when read before being set, while the string and nested-message properties
 * return null.
 */
namespace PackGoddess
{
    using System.Runtime.CompilerServices;
    using PBBase;

    /// <summary>
    /// Carries a single goddess_id, registered as int field number 1.
    /// </summary>
    public class C2M_GODDESS_MIHUI_ENTRY : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_GODDESS_MIHUI_ENTRY()
        {
        }

        public int goddess_id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Reading before any set throws InvalidOperationException from the nullable cast;
                // new C2M_GODDESS_MIHUI_ENTRY().goddess_id throws, while after goddess_id = 7 it
                // returns 7.
                return (int) this._goddess_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._goddess_id = new int?(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The cache is null only until the first call completes; each later call skips the
            // block and returns the same object.
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103172);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_MIHUI_ENTRY);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100604), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Called after every field has been added, as in each builder in these files.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        private int? _goddess_id;

        private static CPBMessageInfo gs_PBMsgInfo;
    }

    /// <summary>
    /// Holds goddess_id, a nested C2M_GODDESS_HIHUI_UPLOAD in data, and times, registered as fields
    /// 1 to 3 in that order.
    /// </summary>
    public class M2C_GODDESS_MIHUI_BATTLE_INFO : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_GODDESS_MIHUI_BATTLE_INFO()
        {
        }

        public int goddess_id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // .Value throws InvalidOperationException when unset, the same outcome as the cast
                // used in C2M_GODDESS_MIHUI_ENTRY.
                return this._goddess_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._goddess_id = new int?(value);
            }
        }

        public C2M_GODDESS_HIHUI_UPLOAD data {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // A reference field with no nullable wrapper, so this returns null until a value
                // is assigned instead of throwing.
                return this._data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._data = value;
            }
        }

        public int times {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._times.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._times = new int?(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103222);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_MIHUI_BATTLE_INFO);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100604), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // The nested type's GetPBMsgInfo runs here, so its description is built first if
                // needed, and this message stores that same cached object; 21 is passed for this
                // message-typed field.
                cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17304), false, false, C2M_GODDESS_HIHUI_UPLOAD.GetPBMsgInfo(), typeof(C2M_GODDESS_HIHUI_UPLOAD), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Field 3 repeats the int pattern: no nested description and 12.
                cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28096), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        private int? _goddess_id;

        private C2M_GODDESS_HIHUI_UPLOAD _data;

        private int? _times;

        private static CPBMessageInfo gs_PBMsgInfo;
    }

    /// <summary>
    /// Holds score, status and client_data as fields 1 to 3; the same type also fills
    /// M2C_GODDESS_MIHUI_BATTLE_INFO.data.
    /// </summary>
    public class C2M_GODDESS_HIHUI_UPLOAD : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_GODDESS_HIHUI_UPLOAD()
        {
        }

        public int score {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._score.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._score = new int?(value);
            }
        }

        public int status {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._status.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._status = new int?(value);
            }
        }

        public string client_data {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Returns null when unset, unlike score and status, which throw.
                return this._client_data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._client_data = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103284);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_HIHUI_UPLOAD);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // The only string field in this file, declared with typeof(string) and 20 where
                // the int fields pass 12.
                cPBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103336), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returns the cached field directly, so every caller, including the nested
            // registration in M2C_GODDESS_MIHUI_BATTLE_INFO, gets one shared object.
            return gs_PBMsgInfo;
        }

        private int? _score;

        private int? _status;

        private string _client_data;

        private static CPBMessageInfo gs_PBMsgInfo;
    }
}
