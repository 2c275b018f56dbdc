/*
 * Six message classes for the PackVoucherMall package, each holding plain fields behind properties
 * plus a static description of itself. On the first call, each class's GetPBMsgInfo builds one
 * CPBMessageInfo and caches it for later calls. That object records the package name, the message
 * name and the CLR type to instantiate, then adds one CPBFieldInfo per property with a field
 * number, a name and a CLR type, and finally calls AddFldInfoFinished. The list field of
 * M2C_VOUCHER_MALL_INFO_GET embeds VoucherMall's own description, so building it also builds
 * VoucherMall's. Properties store their values in nullable or reference backing fields, so an
 * unset value stays null rather than zero.
 */
using System.Collections.Generic;

namespace PackVoucherMall
{
    /// <summary>
    /// Carries a list of VoucherMall entries, an int last_updated and an optional flag named
    /// is_has_tw_3_sbf. Of the three fields, only the list has a nested description.
    /// </summary>
    public class M2C_VOUCHER_MALL_INFO_GET : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_VOUCHER_MALL_INFO_GET() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The null check keeps the description from being built more than once. Every later
			// call returns the same cached object, and that object is shared by all instances and
			// callers.
			if (M2C_VOUCHER_MALL_INFO_GET.gs_PBMsgInfo == null)
			{
				PBBase.CPBMessageInfo cpbmessageInfo = new PBBase.CPBMessageInfo();
				cpbmessageInfo.strPkgName = "PackVoucherMall";
				cpbmessageInfo.strMsgName = "M2C_VOUCHER_MALL_INFO_GET";
				cpbmessageInfo.tpCreateMsg = typeof(M2C_VOUCHER_MALL_INFO_GET);
				// Field 1 is the only field in this file that passes a nested description, which
				// comes from VoucherMall.GetPBMsgInfo(), and both of its leading booleans are
				// true. Its declared type is List<VoucherMall>, and it is the only field here that
				// passes 21. VoucherMall's description is therefore fully built before this field
				// is added.
				PBBase.CPBFieldInfo cfieldInfo = new PBBase.CPBFieldInfo(1, "arr_voucher_mall", true, true, VoucherMall.GetPBMsgInfo(), typeof(List<VoucherMall>), 21, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);

				// Both leading booleans are false here, as they are for every int field whose
				// property returns a plain int. The value 12 is passed for every int field in this
				// file.
				cfieldInfo = new PBBase.CPBFieldInfo(2, "last_updated", false, false, null, typeof(int), 12, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				// The second boolean is true here, as it is for voucher_channel_id. Both of those
				// fields are the ones whose properties return a nullable value instead of casting
				// it.
				cfieldInfo = new PBBase.CPBFieldInfo(3, "is_has_tw_3_sbf", false, true, null, typeof(bool), 17, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				// AddFldInfoFinished runs after the last AddFldInfo and before the description is
				// stored in gs_PBMsgInfo. Any field added after this call would come after the
				// finish step, so new fields belong above this line.
				cpbmessageInfo.AddFldInfoFinished();
				M2C_VOUCHER_MALL_INFO_GET.gs_PBMsgInfo = cpbmessageInfo;
			}
			return M2C_VOUCHER_MALL_INFO_GET.gs_PBMsgInfo;
		}
		public List<VoucherMall> arr_voucher_mall
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._arr_voucher_mall; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._arr_voucher_mall = value; }
        }
		public int last_updated
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int)this._last_updated; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._last_updated = value; }
        }
		/// <summary>
		/// Returns the backing bool? unchanged, so an unset flag reads as null instead of throwing.
		/// </summary>
		public bool? is_has_tw_3_sbf
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._is_has_tw_3_sbf; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._is_has_tw_3_sbf = value; }
        }
        /// <summary>
        /// One static description exists per class, not per instance. It stays null until the first
        /// GetPBMsgInfo call.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private List<VoucherMall> _arr_voucher_mall;
		/// <summary>
		/// Being nullable lets "never set" be told apart from 0, even though the public property
		/// hides that difference.
		/// </summary>
		private int? _last_updated;
        private bool? _is_has_tw_3_sbf;
    }
    /// <summary>
    /// Carries a single bool, is_other_on, as field 1 with both leading booleans false.
    /// </summary>
    public class M2C_VOUCHER_MALL_OTHER_PAY_ONOFF : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_VOUCHER_MALL_OTHER_PAY_ONOFF() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_VOUCHER_MALL_OTHER_PAY_ONOFF.gs_PBMsgInfo == null)
			{
				PBBase.CPBMessageInfo cpbmessageInfo = new PBBase.CPBMessageInfo();
				cpbmessageInfo.strPkgName = "PackVoucherMall";
				cpbmessageInfo.strMsgName = "M2C_VOUCHER_MALL_OTHER_PAY_ONOFF";
				cpbmessageInfo.tpCreateMsg = typeof(M2C_VOUCHER_MALL_OTHER_PAY_ONOFF);
				PBBase.CPBFieldInfo cfieldInfo = new PBBase.CPBFieldInfo(1, "is_other_on", false, false, null, typeof(bool), 17, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cpbmessageInfo.AddFldInfoFinished();
				M2C_VOUCHER_MALL_OTHER_PAY_ONOFF.gs_PBMsgInfo = cpbmessageInfo;
			}
            return M2C_VOUCHER_MALL_OTHER_PAY_ONOFF.gs_PBMsgInfo;
        }
        public bool is_other_on
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (bool)this._is_other_on; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._is_other_on = value; }
        }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private bool? _is_other_on;
	}
    /// <summary>
    /// Carries four strings numbered 1 to 4 in the order google_play_id, token, sign_data, sign.
    /// Field numbers follow the order of the AddFldInfo calls.
    /// </summary>
    public class C2M_VOUCHER_MALL_GOOGLE_CODE_USE : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_VOUCHER_MALL_GOOGLE_CODE_USE() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_VOUCHER_MALL_GOOGLE_CODE_USE.gs_PBMsgInfo == null)
			{
				PBBase.CPBMessageInfo cpbmessageInfo = new PBBase.CPBMessageInfo();
				cpbmessageInfo.strPkgName = "PackVoucherMall";
				cpbmessageInfo.strMsgName = "C2M_VOUCHER_MALL_GOOGLE_CODE_USE";
				cpbmessageInfo.tpCreateMsg = typeof(C2M_VOUCHER_MALL_GOOGLE_CODE_USE);
				// Every string field in this file passes 20 and typeof(string), with both leading
				// booleans false.
				PBBase.CPBFieldInfo cfieldInfo = new PBBase.CPBFieldInfo(1, "google_play_id", false, false, null, typeof(string), 20, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cfieldInfo = new PBBase.CPBFieldInfo(2, "token", false, false, null, typeof(string), 20, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cfieldInfo = new PBBase.CPBFieldInfo(3, "sign_data", false, false, null, typeof(string), 20, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cfieldInfo = new PBBase.CPBFieldInfo(4, "sign", false, false, null, typeof(string), 20, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cpbmessageInfo.AddFldInfoFinished();
				C2M_VOUCHER_MALL_GOOGLE_CODE_USE.gs_PBMsgInfo = cpbmessageInfo;
			}
			return C2M_VOUCHER_MALL_GOOGLE_CODE_USE.gs_PBMsgInfo;
		}
        public string google_play_id
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._google_play_id; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._google_play_id = value; }
        }
		public string token
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._token; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._token = value; }
        }
		public string sign_data
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._sign_data; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._sign_data = value; }
        }
		public string sign
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._sign; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._sign = value; }
        }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private string _google_play_id;
		private string _token;
		private string _sign_data;
		private string _sign;
	}
    /// <summary>
    /// Carries google_play_id and sign as strings and state and get_gold as ints, numbered 1 to 4.
    /// The two int properties cast from int? and throw if their value is unset.
    /// </summary>
    public class M2C_VOUCHER_MALL_GOOGLE_CODE_INFO : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_VOUCHER_MALL_GOOGLE_CODE_INFO() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_VOUCHER_MALL_GOOGLE_CODE_INFO.gs_PBMsgInfo == null)
			{
				PBBase.CPBMessageInfo cpbmessageInfo = new PBBase.CPBMessageInfo();
				cpbmessageInfo.strPkgName = "PackVoucherMall";
				cpbmessageInfo.strMsgName = "M2C_VOUCHER_MALL_GOOGLE_CODE_INFO";
				cpbmessageInfo.tpCreateMsg = typeof(M2C_VOUCHER_MALL_GOOGLE_CODE_INFO);
				PBBase.CPBFieldInfo cfieldInfo = new PBBase.CPBFieldInfo(1, "google_play_id", false, false, null, typeof(string), 20, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cfieldInfo = new PBBase.CPBFieldInfo(2, "state", false, false, null, typeof(int), 12, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cfieldInfo = new PBBase.CPBFieldInfo(3, "get_gold", false, false, null, typeof(int), 12, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cfieldInfo = new PBBase.CPBFieldInfo(4, "sign", false, false, null, typeof(string), 20, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cpbmessageInfo.AddFldInfoFinished();
				M2C_VOUCHER_MALL_GOOGLE_CODE_INFO.gs_PBMsgInfo = cpbmessageInfo;
			}
            return M2C_VOUCHER_MALL_GOOGLE_CODE_INFO.gs_PBMsgInfo;
        }
        public string google_play_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._google_play_id; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._google_play_id = value; }
        }
		public int state
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int)this._state; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._state = value; }
        }
		public int get_gold
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int)this._get_gold; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._get_gold = value; }
        }
		public string sign
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._sign; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._sign = value; }
        }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private string _google_play_id;
		private int? _state;
		private int? _get_gold;
		private string _sign;
	}
    /// <summary>
    /// Carries only google_play_id, as field 1. It is built the same way as the other single-field
    /// classes.
    /// </summary>
    public class C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH.gs_PBMsgInfo == null)
			{
				PBBase.CPBMessageInfo cpbmessageInfo = new PBBase.CPBMessageInfo();
				cpbmessageInfo.strPkgName = "PackVoucherMall";
				cpbmessageInfo.strMsgName = "C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH";
				cpbmessageInfo.tpCreateMsg = typeof(C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH);
				PBBase.CPBFieldInfo cfieldInfo = new PBBase.CPBFieldInfo(1, "google_play_id", false, false, null, typeof(string), 20, false, false);
				cpbmessageInfo.AddFldInfo(cfieldInfo);
				cpbmessageInfo.AddFldInfoFinished();
				C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH.gs_PBMsgInfo = cpbmessageInfo;
			}
			return C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH.gs_PBMsgInfo;
		}
        public string google_play_id
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._google_play_id; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._google_play_id = value; }
        }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private string _google_play_id;
	}
    /// <summary>
    /// Carries amount and gold as required-looking ints, plus voucher_channel_id as an optional int
    /// that can be read as null.
    /// </summary>
    public class B2C_VOUCHER_FINISHED : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_VOUCHER_FINISHED() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_VOUCHER_FINISHED.gs_PBMsgInfo == null)
            {
                PBBase.CPBMessageInfo cpbmessageInfo = new PBBase.CPBMessageInfo();
                cpbmessageInfo.strPkgName = "PackVoucherMall";
                cpbmessageInfo.strMsgName = "B2C_VOUCHER_FINISHED";
                cpbmessageInfo.tpCreateMsg = typeof(B2C_VOUCHER_FINISHED);
                PBBase.CPBFieldInfo cfieldInfo = new PBBase.CPBFieldInfo(1, "amount", false, false, null, typeof(int), 12, false, false);
                cpbmessageInfo.AddFldInfo(cfieldInfo);
                cfieldInfo = new PBBase.CPBFieldInfo(2, "gold", false, false, null, typeof(int), 12, false, false);
                cpbmessageInfo.AddFldInfo(cfieldInfo);
                // This is the only int field with the second boolean set to true, and its property
                // returns int? without a cast. Code reading it must therefore handle null.
                cfieldInfo = new PBBase.CPBFieldInfo(3, "voucher_channel_id", false, true, null, typeof(int), 12, false, false);
                cpbmessageInfo.AddFldInfo(cfieldInfo);
                cpbmessageInfo.AddFldInfoFinished();
                B2C_VOUCHER_FINISHED.gs_PBMsgInfo = cpbmessageInfo;
            }
            return B2C_VOUCHER_FINISHED.gs_PBMsgInfo;
        }
        public int amount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int)this._amount; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._amount = value; }
        }
        public int gold
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (int)this._gold; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._gold = value; }
        }
        public int? voucher_channel_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this._voucher_channel_id; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._voucher_channel_id = value; }
        }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _amount;
        private int? _gold;
        /// <summary>
        /// Exposed as-is through voucher_channel_id, unlike _amount and _gold, whose properties
        /// cast their values to int.
        /// </summary>
        private int? _voucher_channel_id;
    }
}
