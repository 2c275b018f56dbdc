/*
 * Describes one trade listing with eight fields, numbered 1 to 8 in declaration order: three
 * strings and five nullable value types. GetPBMsgInfo builds the descriptor set once into
 * gs_PBMsgInfo and returns that cached instance on every later call, so the AddFldInfo sequence
 * runs only a single time.
 */
using PBBase;
using PackTrade;
namespace PackTrade
{
	public class TradeMall:IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		private string _unique_key;
		/// <summary>
		/// The five value-type fields are nullable so that an absent value stays distinct from zero
		/// or false. Their getters use .Value and throw InvalidOperationException when the field
		/// was never set, while the string getters return null instead.
		/// </summary>
		private long? _sale_expire;
		private string _saler_nick;
		private int? _sale_gold;
		private int? _sale_num;
		private string _equip_json;
		private int? _saler_character_id;
		private bool? _has_sale_pass;
		public string unique_key
		{
			get
			{
				return _unique_key;
			}
			set { _unique_key = value; }
		}
		public long sale_expire
		{
			get
			{
				return _sale_expire.Value;
			}
			set { _sale_expire = value; }
		}
		public string saler_nick
		{
			get
			{
				return _saler_nick;
			}
			set { _saler_nick = value; }
		}
		public int sale_gold
		{
			get
			{
				return _sale_gold.Value;
			}
			set { _sale_gold = value; }
		}
		public int sale_num
		{
			get
			{
				return _sale_num.Value;
			}
			set { _sale_num = value; }
		}
		public string equip_json
		{
			get
			{
				return _equip_json;
			}
			set { _equip_json = value; }
		}
		public int saler_character_id
		{
			get
			{
				return _saler_character_id.Value;
			}
			set { _saler_character_id = value; }
		}
		public bool has_sale_pass
		{
			get
			{
				return _has_sale_pass.Value;
			}
			set { _has_sale_pass = value; }
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			CPBMessageInfo msgInfo;
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "TradeMall";
				gs_PBMsgInfo.tpCreateMsg = typeof( TradeMall );
				gs_PBMsgInfo.strPkgName = "PackTrade";
				// In these files, the numeric code after the CLR type follows that type: 20 for
				// string, 12 for int, 13 for long and 17 for bool.
				fldInfo = new CPBFieldInfo( 1, "unique_key", false, false, null, typeof( string ),20,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 2, "sale_expire", false, false, null, typeof( long ),13,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 3, "saler_nick", false, false, null, typeof( string ),20,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 4, "sale_gold", false, false, null, typeof( int ),12,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 5, "sale_num", false, false, null, typeof( int ),12,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 6, "equip_json", false, false, null, typeof( string ),20,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				fldInfo = new CPBFieldInfo( 7, "saler_character_id", false, false, null, typeof( int ),12,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				// has_sale_pass is the last descriptor added before AddFldInfoFinished. Following
				// the pattern in every file here, a new field would take number 9, and its
				// AddFldInfo call would go before that final call.
				fldInfo = new CPBFieldInfo( 8, "has_sale_pass", false, false, null, typeof( bool ),17,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
