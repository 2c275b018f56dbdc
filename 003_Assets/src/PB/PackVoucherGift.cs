/*
 * Declares the voucher-gift message types for PBBase, each with a descriptor built once and
 * cached, plus one property per field. A descriptor holds the package name, the message name, the
 * type to create and the numbered fields, and AddFldInfoFinished is called after the fields are
 * added. A message field takes the descriptor of its nested type from that type's own GetPBMsgInfo
 * while the outer descriptor is being built, so building M2C_VOUCHER_GIFT_INFO_GET also builds the
 * VoucherConfig descriptor. Int fields are stored as nullable values, so their getters throw until
 * a value is set.
 */
#pragma warning disable 1591

namespace PackVoucherGift {
    public class VoucherConfig : PBBase.IPBData
    {
        public VoucherConfig() {}
        
        /// <summary>
        /// Shared by all instances of the class, and null until GetPBMsgInfo first runs.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		/// <summary>
		/// The first call creates the descriptor, registers fields 1 to 4 in tag order and finishes
		/// it; every later call returns that same object. The cache is assigned before any field is
		/// added, so a call made again during that work returns the partly filled descriptor
		/// instead of recursing.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
			if (VoucherConfig.gs_PBMsgInfo != null)
				return VoucherConfig.gs_PBMsgInfo;
			    VoucherConfig.gs_PBMsgInfo = new PBBase.CPBMessageInfo( );
			    VoucherConfig.gs_PBMsgInfo.strPkgName = "PackVoucherGift";
			    VoucherConfig.gs_PBMsgInfo.strMsgName = "VoucherConfig";
			    VoucherConfig.gs_PBMsgInfo.tpCreateMsg = typeof(VoucherConfig );
			    // Field 1 is the only field here whose type is a List and whose two flags are both
			    // true. It passes Reward's descriptor, which Reward.GetPBMsgInfo builds first if
			    // needed.
			    VoucherConfig.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 1, "seven_day_reward", true, true, global::PackVoucherGift.Reward.GetPBMsgInfo(), typeof(System.Collections.Generic.List<global::PackVoucherGift.Reward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false) );
			    VoucherConfig.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2, "show_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
			    VoucherConfig.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 3, "show_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
			    VoucherConfig.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 4, "source_id", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				VoucherConfig.gs_PBMsgInfo.AddFldInfoFinished();

            return VoucherConfig.gs_PBMsgInfo;
        }
        
        private System.Collections.Generic.List<global::PackVoucherGift.Reward> _seven_day_reward;
		public System.Collections.Generic.List<global::PackVoucherGift.Reward> seven_day_reward
		{
			get { return _seven_day_reward; }
			set { _seven_day_reward = value; }
		}
		/// <summary>
		/// Nullable storage tells an unset value apart from 0. The getter reads .Value, so reading
		/// show_id on a fresh instance throws InvalidOperationException instead of returning 0.
		/// </summary>
		private int? _show_id;
		public int show_id
		{
			get { return _show_id.Value; }
			set { _show_id = value; }
		}
		private int? _show_type;
		public int show_type
		{
			get { return _show_type.Value; }
			set { _show_type = value; }
		}
		/// <summary>
		/// Unlike the int properties, the string, list and message properties return null when
		/// unset.
		/// </summary>
		private string _source_id;
		public string source_id
		{
			get { return _source_id; }
			set { _source_id = value; }
		}
    }
     
    /// <summary>
    /// Has no fields of its own, and its descriptor carries only the names and the type to create.
    /// </summary>
    public class C2M_VOUCHER_GIFT_INFO_GET : PBBase.IPBData
    {
        public C2M_VOUCHER_GIFT_INFO_GET() {}
        
        private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
			if (C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo != null)
				return C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo;
			    C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo( );
			    C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.strPkgName = "PackVoucherGift";
			    C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.strMsgName = "C2M_VOUCHER_GIFT_INFO_GET";
			    C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_VOUCHER_GIFT_INFO_GET );
				// Still called for a message with no fields, so this descriptor is finished the
				// same way as the others.
				C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.AddFldInfoFinished();

            return C2M_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo;
        }
        
    }
     
    public class M2C_VOUCHER_GIFT_INFO_GET : PBBase.IPBData
    {
        public M2C_VOUCHER_GIFT_INFO_GET() {}
        
        private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
			if (M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo != null)
				return M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo;
			    M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo( );
			    M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.strPkgName = "PackVoucherGift";
			    M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.strMsgName = "M2C_VOUCHER_GIFT_INFO_GET";
			    M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_VOUCHER_GIFT_INFO_GET );
			    // Both fields are nested messages. Their descriptors come from
			    // VoucherGift.GetPBMsgInfo and then VoucherConfig.GetPBMsgInfo, evaluated in that
			    // order the first time this descriptor is built.
			    M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 1, "vgift", false, false, global::PackVoucherGift.VoucherGift.GetPBMsgInfo(), typeof(global::PackVoucherGift.VoucherGift), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false) );
			    M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2, "config", false, false, global::PackVoucherGift.VoucherConfig.GetPBMsgInfo(), typeof(global::PackVoucherGift.VoucherConfig), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false) );
				M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo.AddFldInfoFinished();

            return M2C_VOUCHER_GIFT_INFO_GET.gs_PBMsgInfo;
        }
        
        /// <summary>
        /// Stays null until it is assigned, so the reader must check it before use.
        /// </summary>
        private global::PackVoucherGift.VoucherGift _vgift;
		public global::PackVoucherGift.VoucherGift vgift
		{
			get { return _vgift; }
			set { _vgift = value; }
		}
		private global::PackVoucherGift.VoucherConfig _config;
		public global::PackVoucherGift.VoucherConfig config
		{
			get { return _config; }
			set { _config = value; }
		}
    }
     
    public class C2M_VOUCHER_GIFT_SEVEN_FETCH : PBBase.IPBData
    {
        public C2M_VOUCHER_GIFT_SEVEN_FETCH() {}
        
        private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
			if (C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo != null)
				return C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo;
			    C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo = new PBBase.CPBMessageInfo( );
			    C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.strPkgName = "PackVoucherGift";
			    C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.strMsgName = "C2M_VOUCHER_GIFT_SEVEN_FETCH";
			    C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_VOUCHER_GIFT_SEVEN_FETCH );
			    // day_num is tag 1 both here and in M2C_VOUCHER_GIFT_SEVEN_FETCH, where vgift
			    // follows as tag 2.
			    C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 1, "day_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.AddFldInfoFinished();

            return C2M_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo;
        }
        
        /// <summary>
        /// A newly constructed instance throws from the day_num getter until the value is assigned.
        /// </summary>
        private int? _day_num;
		public int day_num
		{
			get { return _day_num.Value; }
			set { _day_num = value; }
		}
    }
     
    public class M2C_VOUCHER_GIFT_SEVEN_FETCH : PBBase.IPBData
    {
        public M2C_VOUCHER_GIFT_SEVEN_FETCH() {}
        
        private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
			if (M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo != null)
				return M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo;
			    M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo = new PBBase.CPBMessageInfo( );
			    M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.strPkgName = "PackVoucherGift";
			    M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.strMsgName = "M2C_VOUCHER_GIFT_SEVEN_FETCH";
			    M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_VOUCHER_GIFT_SEVEN_FETCH );
			    M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 1, "day_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
			    // Uses the same VoucherGift descriptor as M2C_VOUCHER_GIFT_INFO_GET, because
			    // GetPBMsgInfo returns its cached instance.
			    M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2, "vgift", false, false, global::PackVoucherGift.VoucherGift.GetPBMsgInfo(), typeof(global::PackVoucherGift.VoucherGift), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false) );
				M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo.AddFldInfoFinished();

            return M2C_VOUCHER_GIFT_SEVEN_FETCH.gs_PBMsgInfo;
        }
        
        private int? _day_num;
		public int day_num
		{
			get { return _day_num.Value; }
			set { _day_num = value; }
		}
		private global::PackVoucherGift.VoucherGift _vgift;
		public global::PackVoucherGift.VoucherGift vgift
		{
			get { return _vgift; }
			set { _vgift = value; }
		}
    }
}
#pragma warning restore 1591
