/*
 * Describes one strengthened equipment entry as a protocol-buffer style message. GetPBMsgInfo
 * builds a single shared CPBMessageInfo listing eleven fields by number, name, flags and type, and
 * the instance properties hold the values for those fields. Field 9 pulls in chItemBarFumo's
 * descriptor, so building this one also builds that one. Scalar values sit in nullable backing
 * fields that stay null until set, and list fields start empty.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{
    // 装备强化
    public class ChItemStrong : IPBData
    {
        /// <summary>
        /// Cached descriptor shared by every ChItemStrong, null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built on the first call only; later calls skip this block and return the same
            // object, so fields are never added twice.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Package and message names come from a lookup keyed by number; the package key is
                // the same one chItemBarFumo uses.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44394);
                gs_PBMsgInfo.tpCreateMsg = typeof(ChItemStrong);
                CPBFieldInfo pbfldInfo;
                // Arguments run: field number, name, two flags, nested descriptor (null for
                // scalars), value type, a numeric code, two more flags. Field 1 is the only one
                // here with a false fourth flag, and order_by is the only non-nullable property.
                pbfldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte),
                    14, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, true, null, typeof(short),
                    11, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44422), false, true, null, typeof(byte),
                    14, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                // The third flag is true exactly for the List-typed fields 4, 6, 8 and 9, and the
                // int lists share code 12 with the int fields 10 and 11.
                pbfldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44442), true, true, null, typeof(List<int>),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44476), false, true, null, typeof(short),
                    11, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44492), true, true, null, typeof(List<int>),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44514), false, true, null, typeof(short),
                    11, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44528), true, true, null, typeof(List<int>),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                // Nested message field: passes chItemBarFumo's descriptor and code 21, the code
                // chItemBarFumo also uses for its Effects fields.
                pbfldInfo = new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44564), true, true, chItemBarFumo.GetPBMsgInfo(), typeof(List<chItemBarFumo>),
                    21, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36814), false, true, null, typeof(int),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44576), false, true, null, typeof(int),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                // Called once, after all eleven fields are registered and before the descriptor is
                // returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public ChItemStrong()
        {
        }
        /// <summary>
        /// The backing store is nullable but order_by exposes a plain byte, so reading it before
        /// any assignment throws InvalidOperationException from Nullable.Value.
        /// </summary>
        byte? _order_by = null;
        public byte order_by
        {
            get { return _order_by.Value; }
            set { _order_by = value; }
        }
        short? _level = null;
        /// <summary>
        /// The other scalar properties expose their nullable type, so callers see null until a
        /// value is assigned.
        /// </summary>
        public short? level
        {
            get { return _level; }
            set { _level = value; }
        }
        byte? _hole_num = null;
        public byte? hole_num
        {
            get { return _hole_num; }
            set { _hole_num = value; }
        }
        /// <summary>
        /// Starts as an empty list, so a new instance reads zero elements rather than null; the
        /// setter replaces the whole list.
        /// </summary>
        List<int> _embed_jewel_ids = new List<int>();
        public List<int> embed_jewel_ids
        {
            get { return _embed_jewel_ids; }
            set { _embed_jewel_ids = value; }
        }
        short? _jl_lev = null;
        public short? jl_lev
        {
            get { return _jl_lev; }
            set { _jl_lev = value; }
        }
        List<int> _hole_poss = new List<int>();
        public List<int> hole_poss
        {
            get { return _hole_poss; }
            set { _hole_poss = value; }
        }
        short? _proba = null;
        public short? proba
        {
            get { return _proba; }
            set { _proba = value; }
        }
        List<int> _jewel_bless_levs = new List<int>();
        public List<int> jewel_bless_levs
        {
            get { return _jewel_bless_levs; }
            set { _jewel_bless_levs = value; }
        }
        List<chItemBarFumo> _fumo = new List<chItemBarFumo>();
        public List<chItemBarFumo> fumo
        {
            get { return _fumo; }
            set { _fumo = value; }
        }
        int? _exp = null;
        public int? exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        int? _tupo_level = null;
        public int? tupo_level
        {
            get { return _tupo_level; }
            set { _tupo_level = value; }
        }
    }
}
