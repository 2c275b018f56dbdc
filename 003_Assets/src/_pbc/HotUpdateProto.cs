/*
 * Defines the toplist message classes: requests, a reply, a per-list top entry and a field-less
 * request, each pairing typed properties with a static descriptor built on first use. GetPBMsgInfo
 * fills a CPBMessageInfo once per class with the package name, message name and type to
 * instantiate, adds one CPBFieldInfo per field in ascending field-number order, then calls
 * AddFldInfoFinished; later calls return the cached object. Scalar values live in Nullable backing
 * fields, so an unassigned field stays distinct from zero or false. Most int and bool getters read
 * .Value and throw InvalidOperationException when the field was never set. The B2C_TOPLIST_GET and
 * Top1Entity descriptors embed ToplistMember's descriptor, so building either also builds that
 * one.
 */
namespace PackToplist
{
    using System.Collections.Generic;

    /// <summary>
    /// Request carrying four optional scalars, sort_id, start_rank, num and is_get_all, registered
    /// as field numbers 1 to 4 in that order.
    /// </summary>
    public class C2B_TOPLIST_GET : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance of this class; it stays null until the first GetPBMsgInfo call
        /// and is reused after that.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null means the property was never assigned, which the int getter below turns into an
        /// exception rather than a zero.
        /// </summary>
        private System.Nullable<int>            _sort_id;
        private System.Nullable<int>            _start_rank;
        private System.Nullable<int>            _num;
        private System.Nullable<bool>           _is_get_all;
        public C2B_TOPLIST_GET()
        {
        }

        /// <summary>
        /// Builds the descriptor on first call by setting names and the creatable type, registering
        /// each field, and sealing it; every later call skips straight to the return.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // This null check is the only thing that keeps the descriptor from being rebuilt, so
            // every field registration runs once per class.
            if (C2B_TOPLIST_GET.gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo fieldInfo;
                C2B_TOPLIST_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2B_TOPLIST_GET.gs_PBMsgInfo.strPkgName = "PackToplist";
                C2B_TOPLIST_GET.gs_PBMsgInfo.strMsgName = "C2B_TOPLIST_GET";
                C2B_TOPLIST_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TOPLIST_GET);
                // Arguments are the field number, the field name, two false flags, a null nested
                // descriptor because the field is a scalar, the CLR type and the PBDT_INT32
                // datatype code.
                fieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                C2B_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(2, "start_rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                C2B_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(3, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                C2B_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // The bool field pairs typeof(bool) with PBDT_BOOL; the CLR type and the datatype
                // code must agree for each field.
                fieldInfo = new PBBase.CPBFieldInfo(4, "is_get_all", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                C2B_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Runs after the last AddFldInfo so the descriptor is sealed with all four fields;
                // a field added after this line would come after the seal.
                C2B_TOPLIST_GET.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_TOPLIST_GET.gs_PBMsgInfo;
        }

        /// <summary>
        /// Reading before assignment throws: new C2B_TOPLIST_GET().sort_id raises
        /// InvalidOperationException, while after sort_id = 0 it returns 0.
        /// </summary>
        public int sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = new int?(value);
            }
        }

        public int start_rank
        {
            get
            {
                return this._start_rank.Value;
            }
            set
            {
                this._start_rank = new int?(value);
            }
        }

        public int num
        {
            get
            {
                return this._num.Value;
            }
            set
            {
                this._num = new int?(value);
            }
        }

        /// <summary>
        /// Same rule as the int properties: reading is_get_all before any assignment throws, and
        /// assigning false stores a real value.
        /// </summary>
        public bool is_get_all
        {
            get
            {
                return this._is_get_all.Value;
            }
            set
            {
                this._is_get_all = new bool?(value);
            }
        }
    }

    /// <summary>
    /// Has the same field numbers, names and types as C2B_TOPLIST_GET; only strMsgName and
    /// tpCreateMsg differ between the two descriptors.
    /// </summary>
    public class C2PKB_TOPLIST_GET : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int>            _sort_id;
        private System.Nullable<int>            _start_rank;
        private System.Nullable<int>            _num;
        private System.Nullable<bool>           _is_get_all;
        public C2PKB_TOPLIST_GET()
        {
        }

        /// <summary>
        /// Builds and caches a descriptor separate from C2B_TOPLIST_GET's, so the two classes never
        /// share field metadata.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2PKB_TOPLIST_GET.gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo fieldInfo;
                C2PKB_TOPLIST_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.strPkgName = "PackToplist";
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.strMsgName = "C2PKB_TOPLIST_GET";
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_TOPLIST_GET);
                fieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(2, "start_rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(3, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(4, "is_get_all", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                C2PKB_TOPLIST_GET.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2PKB_TOPLIST_GET.gs_PBMsgInfo;
        }

        public int sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = new int?(value);
            }
        }

        public int start_rank
        {
            get
            {
                return this._start_rank.Value;
            }
            set
            {
                this._start_rank = new int?(value);
            }
        }

        public int num
        {
            get
            {
                return this._num.Value;
            }
            set
            {
                this._num = new int?(value);
            }
        }

        public bool is_get_all
        {
            get
            {
                return this._is_get_all.Value;
            }
            set
            {
                this._is_get_all = new bool?(value);
            }
        }
    }

    /// <summary>
    /// Reply message that reuses field numbers 1 to 3 and their names from the requests, then adds
    /// a member list, my_rank, next_up_time, total_num and an optional float.
    /// </summary>
    public class B2C_TOPLIST_GET : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int>            _sort_id;
        private System.Nullable<int>            _start_rank;
        private System.Nullable<int>            _num;
        /// <summary>
        /// Holds a reference that stays null until assigned; no empty list is created by the
        /// constructor.
        /// </summary>
        private List<ToplistMember>            _toplist;
        private System.Nullable<int>            _my_rank;
        private System.Nullable<int>            _next_up_time;
        private System.Nullable<int>            _total_num;
        /// <summary>
        /// Backs the only scalar in this file whose property hands out the Nullable itself instead
        /// of its Value.
        /// </summary>
        private System.Nullable<float>          _my_fc_up_perc;
        public B2C_TOPLIST_GET()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_TOPLIST_GET.gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo fieldInfo;
                B2C_TOPLIST_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                B2C_TOPLIST_GET.gs_PBMsgInfo.strPkgName = "PackToplist";
                B2C_TOPLIST_GET.gs_PBMsgInfo.strMsgName = "B2C_TOPLIST_GET";
                B2C_TOPLIST_GET.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOPLIST_GET);
                fieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(2, "start_rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(3, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // The list field sets both boolean flags to true and passes ToplistMember's
                // descriptor as the nested type; calling ToplistMember.GetPBMsgInfo here builds
                // that descriptor first if it does not exist yet.
                fieldInfo = new PBBase.CPBFieldInfo(4, "toplist", true, true, ToplistMember.GetPBMsgInfo(), typeof(List<ToplistMember>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(5, "my_rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(6, "next_up_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(7, "total_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Differs from the int fields in its fourth argument, which is true, and uses
                // typeof(float) with PBDT_FLOAT.
                fieldInfo = new PBBase.CPBFieldInfo(8, "my_fc_up_perc", false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                B2C_TOPLIST_GET.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_TOPLIST_GET.gs_PBMsgInfo;
        }

        public int sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = new int?(value);
            }
        }

        public int start_rank
        {
            get
            {
                return this._start_rank.Value;
            }
            set
            {
                this._start_rank = new int?(value);
            }
        }

        public int num
        {
            get
            {
                return this._num.Value;
            }
            set
            {
                this._num = new int?(value);
            }
        }

        /// <summary>
        /// Returns the stored reference as is, null when never set; the setter keeps the caller's
        /// list object, so later changes to that list show through this property.
        /// </summary>
        public List<ToplistMember> toplist
        {
            get
            {
                return this._toplist;
            }
            set
            {
                this._toplist = value;
            }
        }

        /// <summary>
        /// Like the other int properties, reading my_rank on a reply where it was never assigned
        /// throws instead of returning 0.
        /// </summary>
        public int my_rank
        {
            get
            {
                return this._my_rank.Value;
            }
            set
            {
                this._my_rank = new int?(value);
            }
        }

        public int next_up_time
        {
            get
            {
                return this._next_up_time.Value;
            }
            set
            {
                this._next_up_time = new int?(value);
            }
        }

        public int total_num
        {
            get
            {
                return this._total_num.Value;
            }
            set
            {
                this._total_num = new int?(value);
            }
        }

        /// <summary>
        /// Unlike the int properties, reading this never throws: an unset value comes back as null,
        /// so callers check HasValue before using it.
        /// </summary>
        public System.Nullable<float> my_fc_up_perc
        {
            get
            {
                return this._my_fc_up_perc;
            }
            set
            {
                this._my_fc_up_perc = value;
            }
        }
    }

    /// <summary>
    /// Message pairing one sort_id with a single ToplistMember entry rather than a list.
    /// </summary>
    public class Top1Entity : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int>            _sort_id;
        private ToplistMember                  _top;
        public Top1Entity()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (Top1Entity.gs_PBMsgInfo == null)
            {
                PBBase.CPBFieldInfo fieldInfo;
                Top1Entity.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                Top1Entity.gs_PBMsgInfo.strPkgName = "PackToplist";
                Top1Entity.gs_PBMsgInfo.strMsgName = "Top1Entity";
                Top1Entity.gs_PBMsgInfo.tpCreateMsg = typeof(Top1Entity);
                fieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                Top1Entity.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // A single nested member, so both flags are false, unlike the list field in
                // B2C_TOPLIST_GET, while it still passes ToplistMember's descriptor and
                // PBDT_MESSAGE.
                fieldInfo = new PBBase.CPBFieldInfo(2, "top", false, false, ToplistMember.GetPBMsgInfo(), typeof(ToplistMember), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                Top1Entity.gs_PBMsgInfo.AddFldInfo(fieldInfo);
                Top1Entity.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return Top1Entity.gs_PBMsgInfo;
        }

        public int sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = new int?(value);
            }
        }

        /// <summary>
        /// Returns the stored ToplistMember reference, null until assigned.
        /// </summary>
        public ToplistMember top
        {
            get
            {
                return this._top;
            }
            set
            {
                this._top = value;
            }
        }
    }

    /// <summary>
    /// Request with no fields; its descriptor holds only names and the creatable type.
    /// </summary>
    public class C2B_TOPLIST_GET_ALL_TOP1 : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public C2B_TOPLIST_GET_ALL_TOP1()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2B_TOPLIST_GET_ALL_TOP1.gs_PBMsgInfo == null)
            {
                C2B_TOPLIST_GET_ALL_TOP1.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2B_TOPLIST_GET_ALL_TOP1.gs_PBMsgInfo.strPkgName = "PackToplist";
                C2B_TOPLIST_GET_ALL_TOP1.gs_PBMsgInfo.strMsgName = "C2B_TOPLIST_GET_ALL_TOP1";
                C2B_TOPLIST_GET_ALL_TOP1.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TOPLIST_GET_ALL_TOP1);
                // Sealed with no AddFldInfo calls at all, so the descriptor's field list is empty.
                C2B_TOPLIST_GET_ALL_TOP1.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_TOPLIST_GET_ALL_TOP1.gs_PBMsgInfo;
        }
    }
}
