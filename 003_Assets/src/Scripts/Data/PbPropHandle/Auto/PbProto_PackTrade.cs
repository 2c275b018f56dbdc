/*
 * Describes a trade package message for the PBBase layer: eight private backing fields behind
 * public properties. A static GetPBMsgInfo builds, on its first call, a CPBMessageInfo for package
 * PackTrade. It registers eight CPBFieldInfo entries numbered 1 to 8, finishes them, and keeps the
 * result for every later call.
 */
using PBBase;

namespace PackTrade
{
	public class CharacterTradePackage:IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private string _order_id;
		private string _unique_key;
		/// <summary>
		/// Value-type fields are Nullable so an unset value can be told apart. Their properties
		/// read .Value and throw InvalidOperationException if read before assignment, while the
		/// three string properties just return null.
		/// </summary>
		private System.Nullable<long> _sale_expire;
		private System.Nullable<int> _sale_gold;
		private System.Nullable<int> _sale_num;
		private System.Nullable<int> _equip_id;
		private string _equip_json;
		private System.Nullable<bool> _has_sale_pass;

		public string order_id
		{ get{ return _order_id; } set{ _order_id = value; } }

		public string unique_key
		{ get{ return _unique_key; } set{ _unique_key = value; } }

		public long sale_expire
		{ get{ return _sale_expire.Value; } set{ _sale_expire = value; } }

		public int sale_gold
		{ get{ return _sale_gold.Value; } set{ _sale_gold = value; } }

		public int sale_num
		{ get{ return _sale_num.Value; } set{ _sale_num = value; } }

		public int equip_id
		{ get{ return _equip_id.Value; } set{ _equip_id = value; } }

		public string equip_json
		{ get{ return _equip_json; } set{ _equip_json = value; } }

		public bool has_sale_pass
		{ get{ return _has_sale_pass.Value; } set{ _has_sale_pass = value; } }

		public static CPBMessageInfo GetPBMsgInfo()
		{
 			if( gs_PBMsgInfo == null )
 			{
 				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTrade";
				gs_PBMsgInfo.strMsgName = "CharacterTradePackage";
				gs_PBMsgInfo.tpCreateMsg = typeof(CharacterTradePackage);

			 			{ //for field
				// Field numbers come from registration, not declaration. unique_key is field 1 and
				// order_id field 2, the reverse of their backing field order above.
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					1, 
					"unique_key", 
					false, 
					false, 
					null, 
					typeof(string), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					2, 
					"order_id", 
					false, 
					false, 
					null, 
					typeof(string), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					3, 
					"sale_expire", 
					false, 
					false, 
					null, 
					typeof(long), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT64, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					4, 
					"sale_gold", 
					false, 
					false, 
					null, 
					typeof(int), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					5, 
					"sale_num", 
					false, 
					false, 
					null, 
					typeof(int), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					6, 
					"equip_id", 
					false, 
					false, 
					null, 
					typeof(int), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				// equip_json, field 7, is registered as a plain PBDT_STRING, like the two keys.
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					7, 
					"equip_json", 
					false, 
					false, 
					null, 
					typeof(string), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				// has_sale_pass is the last field, 8, registered as PBDT_BOOL to match
				// typeof(bool).
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					8, 
					"has_sale_pass", 
					false, 
					false, 
					null, 
					typeof(bool), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	
 
				// Runs once, after all eight AddFldInfo calls, inside the block guarded by the
				// null check.
				gs_PBMsgInfo.AddFldInfoFinished();
 			}

 			// Later calls skip the build and return this same stored descriptor.
 			return gs_PBMsgInfo;
		}
	}
}
