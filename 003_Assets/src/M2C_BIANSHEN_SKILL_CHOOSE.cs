/*
 * Defines three message classes for the PackBianshen package. Each exposes a static GetPBMsgInfo
 * that builds a CPBMessageInfo on first use and caches it. The descriptor holds the package name,
 * the message name, the concrete type and the numbered fields. Its field names and CLR types match
 * the class's public properties. Scalar properties use nullable backing fields, so an unset value
 * is distinct from zero. List properties hold whatever reference was assigned, including null.
 */
using System.Collections.Generic;
using PBBase;

namespace PackBianshen
{
    public class M2C_BIANSHEN_SKILL_CHOOSE : IPBData
    {
        /// <summary>
        /// Cached descriptor shared by every instance of this class; it stays null until the first
        /// GetPBMsgInfo call.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;

        public M2C_BIANSHEN_SKILL_CHOOSE() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call. Later calls return the same cached
            // instance without adding its fields again.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBianshen";
                gs_PBMsgInfo.strMsgName = "M2C_BIANSHEN_SKILL_CHOOSE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BIANSHEN_SKILL_CHOOSE);

                // Fields are registered in field-number order (1, 2, 3), each with a name and CLR
                // type matching a property below. AddFldInfoFinished is called only after the last
                // one is added.
                CPBFieldInfo fldInfo;
                // int suit_id;
                fldInfo = new CPBFieldInfo(1, "suit_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // int pos;
                fldInfo = new CPBFieldInfo(2, "pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // int choose;
                fldInfo = new CPBFieldInfo(3, "choose", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Nullable backing field that stays null until the setter runs. Reading suit_id before
        /// assigning it throws InvalidOperationException from .Value rather than returning 0.
        /// </summary>
        private int? _suit_id;
        public int suit_id
        {
            get { return _suit_id.Value; }
            set { _suit_id = value; }
        }

        /// <summary>
        /// Same nullable pattern as suit_id: pos must be set before it is read.
        /// </summary>
        private int? _pos;
        public int pos
        {
            get { return _pos.Value; }
            set { _pos = value; }
        }

        /// <summary>
        /// Same nullable pattern: choose must be set before it is read.
        /// </summary>
        private int? _choose;
        public int choose
        {
            get { return _choose.Value; }
            set { _choose = value; }
        }
    }

    /// <summary>
    /// Carries a suit_id and an order_by list of ints. Its field numbers and types are identical to
    /// M2C_BIANSHEN_SKILL_ORDER_CHANGE below.
    /// </summary>
    public class C2M_BIANSHEN_SKILL_ORDER_CHANGE : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        public C2M_BIANSHEN_SKILL_ORDER_CHANGE() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBianshen";
                gs_PBMsgInfo.strMsgName = "C2M_BIANSHEN_SKILL_ORDER_CHANGE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BIANSHEN_SKILL_ORDER_CHANGE);

                CPBFieldInfo fldInfo;
                // int suit_id;
                fldInfo = new CPBFieldInfo(1, "suit_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // List<int> order_by;
                fldInfo = new CPBFieldInfo(2, "order_by", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private int? _suit_id;
        public int suit_id
        {
            get { return _suit_id.Value; }
            set { _suit_id = value; }
        }

        /// <summary>
        /// Unlike the scalar fields, the list is a plain reference. It is null until assigned, and
        /// the getter returns it unchecked.
        /// </summary>
        private List<int> _order_by;
        public List<int> order_by
        {
            get { return _order_by; }
            set { _order_by = value; }
        }
    }

    public class M2C_BIANSHEN_SKILL_ORDER_CHANGE : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        public M2C_BIANSHEN_SKILL_ORDER_CHANGE() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBianshen";
                gs_PBMsgInfo.strMsgName = "M2C_BIANSHEN_SKILL_ORDER_CHANGE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BIANSHEN_SKILL_ORDER_CHANGE);

                CPBFieldInfo fldInfo;
                // int suit_id;
                fldInfo = new CPBFieldInfo(1, "suit_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // List<int> order_by;
                fldInfo = new CPBFieldInfo(2, "order_by", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private int? _suit_id;
        public int suit_id
        {
            // Throws if suit_id was never set, like the other nullable-backed getters.
            get { return _suit_id.Value; }
            set { _suit_id = value; }
        }

        private List<int> _order_by;
        public List<int> order_by
        {
            get { return _order_by; }
            set { _order_by = value; }
        }
    }
}
