/*
 * Describes a message with three integer fields and one string field. They are numbered 1 to 4 in
 * the order they are added to the cached metadata, which is built on the first GetPBMsgInfo call.
 */
using PBBase;
using PackTrade;
namespace PackTrade
{
	public class C2B_TRADE_PUT_INTO_TRADE_PACKAGE:IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The integers are stored as int?, so an unset field stays distinct from zero. Each public
		/// getter reads .Value, which throws InvalidOperationException if that field was never
		/// assigned.
		/// </summary>
		private int? _ch_equip_id;
		private int? _sale_num;
		private int? _sale_gold;
		private string _sale_pass;
		public int ch_equip_id
		{
			get
			{
				return _ch_equip_id.Value;
			}
			set { _ch_equip_id = value; }
		}
		public int sale_num
		{
			get
			{
				return _sale_num.Value;
			}
			set { _sale_num = value; }
		}
		public int sale_gold
		{
			get
			{
				return _sale_gold.Value;
			}
			set { _sale_gold = value; }
		}
		public string sale_pass
		{
			get
			{
				return _sale_pass;
			}
			set { _sale_pass = value; }
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			CPBMessageInfo msgInfo;
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_TRADE_PUT_INTO_TRADE_PACKAGE";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2B_TRADE_PUT_INTO_TRADE_PACKAGE );
				gs_PBMsgInfo.strPkgName = "PackTrade";
				fldInfo = new CPBFieldInfo( 1, "ch_equip_id", false, false, null, typeof( int ),12,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 2, "sale_num", false, false, null, typeof( int ),12,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 3, "sale_gold", false, false, null, typeof( int ),12,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				// Field 4 differs from the other three descriptors in two ways: its string type
				// code, and its fourth argument being true.
				fldInfo = new CPBFieldInfo( 4, "sale_pass", false, true, null, typeof( string ),20,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
