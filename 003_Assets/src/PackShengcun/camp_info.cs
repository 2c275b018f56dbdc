/*
 * Defines a nested record type with four fields, camp_id, title, life and total_life, together
 * with its shared descriptor. GetPBMsgInfo builds the descriptor once, on the first call. It adds
 * the four fields with indices 1 to 4 in the same order as the properties, closes the list, and
 * returns the cached instance from then on. The int properties keep nullable backing fields and
 * unwrap them when read, while title is a plain string reference.
 */
using PBBase;
namespace PackShengcun
{
    public class camp_info : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The three int fields are nullable, so "never set" is a state of its own that differs
        /// from zero.
        /// </summary>
        private int? _camp_id;
        /// <summary>
        /// A reference type, so it needs no nullable wrapper; it reads back as null when unset.
        /// </summary>
        private string _title;
        private int? _life;
        private int? _total_life;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public camp_info() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo result;
            // The descriptor is built only when gs_PBMsgInfo is still null. The four fields are
            // added below in index order before AddFldInfoFinished.
            if (camp_info.gs_PBMsgInfo == null)
            {
                camp_info.gs_PBMsgInfo = new CPBMessageInfo();
                camp_info.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162138);
                camp_info.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(86452);
                camp_info.gs_PBMsgInfo.tpCreateMsg = typeof(camp_info);
                // Index 1, camp_id, declared as int.
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162362), false, false, null, typeof(int), 12, false, false);
                camp_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Index 2, title. It is the only string field here and uses a different trailing
                // code from the int fields.
                CPBFieldInfo cPBFieldInfo2 = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), false, false, null, typeof(string), 20, false, false);
                camp_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo2);
                // Index 3, life, declared as int with the same arguments as camp_id.
                CPBFieldInfo cPBFieldInfo3 = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30002), false, false, null, typeof(int), 12, false, false);
                camp_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo3);
                // Index 4, total_life, registered last, just before the field list is closed.
                CPBFieldInfo cPBFieldInfo4 = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31664), false, false, null, typeof(int), 12, false, false);
                camp_info.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo4);
                // All four fields must be added before this call, which closes the list. Later
                // calls return this descriptor without rebuilding it.
                camp_info.gs_PBMsgInfo.AddFldInfoFinished();
            }
            result = camp_info.gs_PBMsgInfo;
            return result;
        }

        public int camp_id {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if camp_id was never assigned.
                return this._camp_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._camp_id = new int?(value);
            }
        }

        public string title {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns null when no title was set; unlike the int properties, it does not
                // throw.
                return this._title;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._title = value;
            }
        }

        public int life {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if life is read before it is set.
                return this._life.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._life = new int?(value);
            }
        }

        public int total_life {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Like life, this throws when unset. The two values are stored separately and are
                // never compared here.
                return this._total_life.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._total_life = new int?(value);
            }
        }
    }
}
