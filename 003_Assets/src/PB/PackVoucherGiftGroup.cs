/*
 * Describes one voucher gift group record as a message type for the PBBase serializer: a lazily
 * built, cached schema maps tag numbers 1–6 to field names and types, and the properties hold the
 * values.
 */
#pragma warning disable 1591

namespace PackVoucherGiftGroup {
    public class VoucherGiftGroupInfo : PBBase.IPBData
    {
        public VoucherGiftGroupInfo() {}
        
        private static PBBase.CPBMessageInfo gs_PBMsgInfo; 
		/// <summary>
		/// Builds the schema only on the first call and returns the cached instance afterwards;
		/// fields are registered in tag order 1–6 before AddFldInfoFinished is called, and the
		/// fourth constructor argument is true only for tags 4–6, which are the nullable int?
		/// properties.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
			if (VoucherGiftGroupInfo.gs_PBMsgInfo != null)
				return VoucherGiftGroupInfo.gs_PBMsgInfo;
			    VoucherGiftGroupInfo.gs_PBMsgInfo = new PBBase.CPBMessageInfo( );
			    VoucherGiftGroupInfo.gs_PBMsgInfo.strPkgName = "PackVoucherGiftGroup";
			    VoucherGiftGroupInfo.gs_PBMsgInfo.strMsgName = "VoucherGiftGroupInfo";
			    VoucherGiftGroupInfo.gs_PBMsgInfo.tpCreateMsg = typeof(VoucherGiftGroupInfo );
			    VoucherGiftGroupInfo.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 1, "gift_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
			    VoucherGiftGroupInfo.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2, "ext_value1", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
			    VoucherGiftGroupInfo.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 3, "voucher_amount", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
			    VoucherGiftGroupInfo.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 4, "purchased_time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
			    VoucherGiftGroupInfo.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 5, "free_reward_status", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
			    VoucherGiftGroupInfo.gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 6, "voucher_reward_status", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				VoucherGiftGroupInfo.gs_PBMsgInfo.AddFldInfoFinished();

            return VoucherGiftGroupInfo.gs_PBMsgInfo;
        }
        
        /// <summary>
        /// Stored as nullable but exposed as int, so reading gift_id before it is set throws
        /// InvalidOperationException from Value.
        /// </summary>
        private int? _gift_id;
		public int gift_id
		{
			get { return _gift_id.Value; }
			set { _gift_id = value; }
		}
		private string _ext_value1;
		public string ext_value1
		{
			get { return _ext_value1; }
			set { _ext_value1 = value; }
		}
        
		/// <summary>
		/// As with gift_id, reading voucher_amount before it is assigned throws.
		/// </summary>
		private int? _voucher_amount;
		public int voucher_amount
		{
			get { return _voucher_amount.Value; }
			set { _voucher_amount = value; }
		}
        /// <summary>
        /// Unlike gift_id, this property and the two status properties return null when unset, so
        /// callers can tell an absent value from zero.
        /// </summary>
        private int? _purchased_time;
		public int? purchased_time
		{
			get { return _purchased_time; }
			set { _purchased_time = value; }
		}
		
        private int? _free_reward_status;
		public int? free_reward_status
		{
			get { return _free_reward_status; }
			set { _free_reward_status = value; }
		}
		
        private int? _voucher_reward_status;
		public int? voucher_reward_status
		{
			get { return _voucher_reward_status; }
			set { _voucher_reward_status = value; }
		}
    }
}
#pragma warning restore 1591
