/*
 * Defines paired C2M and M2C message classes for wing actions: getting the figure list,
 * activating, merging and switching figure. Each class builds one static CPBMessageInfo the first
 * time GetPBMsgInfo is called and caches it. The build adds a CPBFieldInfo for each field, giving
 * its field number, name, CLR type and PBBase wire data type. It then sets the package name,
 * message name and tpCreateMsg, and calls AddFldInfoFinished last. Field values sit in private
 * backing fields that start null, so an unset scalar is not the same as zero or false.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
namespace PackWing
{
    public partial class C2M_WING_GET_FIGURE_LIST : PBBase.IPBData
    {
        /// <summary>
        /// Cached descriptor shared by every instance of this message; it stays null until
        /// GetPBMsgInfo first runs.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_WING_GET_FIGURE_LIST() { }
        /// <summary>
        /// Builds the descriptor only while the cache is null, so each later call returns the same
        /// object. This message adds no fields, so the descriptor holds only the names and
        /// tpCreateMsg before AddFldInfoFinished runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WING_GET_FIGURE_LIST); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }

    }

    public partial class M2C_WING_GET_FIGURE_LIST : PBBase.IPBData
    {
        /// <summary>
        /// Kept apart from the request class's cache, because each static field belongs to its own
        /// class.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Starts null and no empty list is created, so readers of figure_list must handle null
        /// when nothing was assigned.
        /// </summary>
        private List<uint> _figure_list;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_WING_GET_FIGURE_LIST() { }
        /// <summary>
        /// Adds a single field, number 1, typed List&lt;uint&gt; with element wire type
        /// PBDT_UINT32, so each list entry is carried as an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; fldInfo0 = new PBBase.CPBFieldInfo(1, "figure_list", true, true, null, typeof(List<uint>), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WING_GET_FIGURE_LIST); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }
        /// <summary>
        /// Returns the held list reference itself, so changes a caller makes to the returned list
        /// change this message's contents; assigning swaps in a different list.
        /// </summary>
        public List<uint> figure_list
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _figure_list; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _figure_list = value; }
        }

    }

    public partial class C2M_WING_ACTIVE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Null means not yet set. The public getter reads .Value, which throws
        /// InvalidOperationException until a value has been assigned.
        /// </summary>
        private uint? _ch_equip_id = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_WING_ACTIVE() { }
        /// <summary>
        /// Field 1, ch_equip_id, is described as uint with wire type PBDT_UINT32. AddFldInfo runs
        /// before the names are set, and AddFldInfoFinished is called last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; fldInfo0 = new PBBase.CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WING_ACTIVE); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }
        /// <summary>
        /// Non-nullable view over _ch_equip_id: set wraps the value and get unwraps it.
        /// </summary>
        public uint ch_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ch_equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ch_equip_id = value; }
        }

    }

    public partial class M2C_WING_ACTIVE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_WING_ACTIVE() { }
        /// <summary>
        /// Adds no fields; only the names and tpCreateMsg are recorded before the descriptor is
        /// finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WING_ACTIVE); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }

    }

    public partial class C2M_WING_MERGE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        private uint? _ch_equip_id = null;

        /// <summary>
        /// Unlike _ch_equip_id, this stays nullable in its public property, so an unset count reads
        /// as null instead of throwing.
        /// </summary>
        private int? _equip_num = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_WING_MERGE() { }
        /// <summary>
        /// Adds two fields in number order: 1 ch_equip_id as uint/PBDT_UINT32, then 2 equip_num as
        /// int/PBDT_INT32. Here the fourth constructor argument is true only for equip_num.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; fldInfo0 = new PBBase.CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); fldInfo0 = new PBBase.CPBFieldInfo(2, "equip_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WING_MERGE); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }
        public uint ch_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ch_equip_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ch_equip_id = value; }
        }
        /// <summary>
        /// Passes the nullable through unchanged, so assigning null clears the count again.
        /// </summary>
        public int? equip_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _equip_num; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _equip_num = value; }
        }

    }

    public partial class M2C_WING_MERGE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_WING_MERGE() { }
        /// <summary>
        /// Adds no fields, so the finished descriptor holds only the names and this class as
        /// tpCreateMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WING_MERGE); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }

    }

    public partial class C2M_WING_SWITH_FIGURE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Both _figure and _is_show start null, and reading figure or is_show before it is set
        /// throws.
        /// </summary>
        private uint? _figure = null;

        private bool? _is_show = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_WING_SWITH_FIGURE() { }
        /// <summary>
        /// Adds two fields: 1 figure as uint/PBDT_UINT32 and 2 is_show as bool/PBDT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; fldInfo0 = new PBBase.CPBFieldInfo(1, "figure", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); fldInfo0 = new PBBase.CPBFieldInfo(2, "is_show", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WING_SWITH_FIGURE); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }
        public uint figure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _figure.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _figure = value; }
        }
        /// <summary>
        /// Because the backing field is bool?, an unset flag is not the same as false; the getter
        /// throws instead of returning false.
        /// </summary>
        public bool is_show
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _is_show.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _is_show = value; }
        }

    }

    public partial class M2C_WING_SWITH_FIGURE : PBBase.IPBData
    {
        /// <summary>
        /// Same field layout as C2M_WING_SWITH_FIGURE, with the same numbers, names and types, but
        /// with its own cached descriptor.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        private uint? _figure = null;

        private bool? _is_show = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_WING_SWITH_FIGURE() { }
        /// <summary>
        /// Records M2C_WING_SWITH_FIGURE as tpCreateMsg, so this descriptor names the reply class
        /// and not the request class with the same fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() { if (gs_PBMsgInfo == null) { gs_PBMsgInfo = new PBBase.CPBMessageInfo(); PBBase.CPBFieldInfo fldInfo0 = null; fldInfo0 = new PBBase.CPBFieldInfo(1, "figure", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); fldInfo0 = new PBBase.CPBFieldInfo(2, "is_show", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo0); gs_PBMsgInfo.strPkgName = strPkgName; gs_PBMsgInfo.strMsgName = strMsgName; gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WING_SWITH_FIGURE); gs_PBMsgInfo.AddFldInfoFinished(); } return gs_PBMsgInfo; }
        public uint figure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _figure.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _figure = value; }
        }
        /// <summary>
        /// Throws InvalidOperationException if read before a value is stored.
        /// </summary>
        public bool is_show
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _is_show.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _is_show = value; }
        }

    }

}
