/*
 * Declares the request and reply bodies of a mall purchase in package PackMall. C2B_MALL_BUY
 * carries sort_id, id, equip_id, price, buy_num and an optional rebate_equip_num, and B2C_MALL_BUY
 * carries the same fields without price. Each class builds its own CPBMessageInfo schema once,
 * listing field tag numbers, names and types, and hands it out from its static GetPBMsgInfo. Each
 * property keeps its value in a nullable backing field, so an unset value stays null rather than
 * zero. The uint getters read .Value and throw InvalidOperationException when the field was never
 * assigned, while rebate_equip_num returns the nullable as it is.
 */
using System;
using PBBase;

namespace PackMall
{
	#region Message Declaration
	//C2B_MALL_BUY Message
	public class C2B_MALL_BUY : IPBData
	{
		/// <summary>
		/// Schema cache shared by every C2B_MALL_BUY instance; it stays null until the first
		/// GetPBMsgInfo call fills it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public C2B_MALL_BUY()
		{
		}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Lazy build: the first call creates and fills the schema, and later calls skip this
			// block and return the same object.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MALL_BUY);
				gs_PBMsgInfo.strMsgName = "C2B_MALL_BUY";
				gs_PBMsgInfo.strPkgName = "PackMall";
				
				CPBFieldInfo stPBFieldInfo;
				
				// Each entry pairs a tag number with the property name and with both its CLR type
				// and its wire data type; tags 1 to 5 here are uint32 values.
				stPBFieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(2, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(3, "equip_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(4, "price", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(5, "buy_num", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				// rebate_equip_num is the only field here whose fourth argument is true, and it is
				// also the only property typed Nullable<int>, so an absent value reads back as
				// null instead of throwing.
				stPBFieldInfo = new CPBFieldInfo(6, "rebate_equip_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				// Called after the last AddFldInfo, so every field is already in the schema when
				// it runs.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}					
		
		#region Field PropertyDefinition
		private System.Nullable<uint> _sort_id = null;
		public uint sort_id 
        {
            get 
            {
            	// Reading before assignment throws InvalidOperationException, since _sort_id
            	// starts null; the same holds for id, equip_id, price and buy_num.
            	return this._sort_id.Value;
            }
            set 
            {
            	this._sort_id = value;
            }
        }
		
		private System.Nullable<uint> _id = null;
		public uint id 
        {
            get 
            {
            	return this._id.Value;
            }
            set 
            {
            	this._id = value;
            }
        }
		
		private System.Nullable<uint> _equip_id = null;
		public uint equip_id 
        {
            get 
            {
            	return this._equip_id.Value;
            }
            set 
            {
            	this._equip_id = value;
            }
        }
		
		private System.Nullable<uint> _price = null;
		public uint price 
        {
            get 
            {
            	return this._price.Value;
            }
            set 
            {
            	this._price = value;
            }
        }
		
		private System.Nullable<uint> _buy_num = null;
		public uint buy_num 
        {
            get 
            {
            	return this._buy_num.Value;
            }
            set 
            {
            	this._buy_num = value;
            }
        }
		
		private System.Nullable<int> _rebate_equip_num = null;
		/// <summary>
		/// Exposes the nullable directly, so callers may leave it unset or set it back to null.
		/// </summary>
		public System.Nullable<int> rebate_equip_num 
        {
            get 
            {
            	return this._rebate_equip_num;
            }
            set 
            {
            	this._rebate_equip_num = value;
            }
        }
		
        #endregion
	}
	
	
	//B2C_MALL_BUY Message
	public class B2C_MALL_BUY : IPBData
	{
		/// <summary>
		/// This cache is separate from the one in C2B_MALL_BUY, because each class has its own
		/// static field.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		public B2C_MALL_BUY()
		{
		}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MALL_BUY);
				gs_PBMsgInfo.strMsgName = "B2C_MALL_BUY";
				gs_PBMsgInfo.strPkgName = "PackMall";
				
				CPBFieldInfo stPBFieldInfo;
				
				stPBFieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(2, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(3, "equip_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				// Tags shift against the request: with price absent, buy_num is tag 4 here while
				// price is tag 4 in C2B_MALL_BUY, and rebate_equip_num moves from 6 to 5.
				stPBFieldInfo = new CPBFieldInfo(4, "buy_num", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				stPBFieldInfo = new CPBFieldInfo(5, "rebate_equip_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}					
		
		#region Field PropertyDefinition
		private System.Nullable<uint> _sort_id = null;
		public uint sort_id 
        {
            get 
            {
            	// Same rule as in the request: unset uint fields throw when read.
            	return this._sort_id.Value;
            }
            set 
            {
            	this._sort_id = value;
            }
        }
		
		private System.Nullable<uint> _id = null;
		public uint id 
        {
            get 
            {
            	return this._id.Value;
            }
            set 
            {
            	this._id = value;
            }
        }
		
		private System.Nullable<uint> _equip_id = null;
		public uint equip_id 
        {
            get 
            {
            	return this._equip_id.Value;
            }
            set 
            {
            	this._equip_id = value;
            }
        }
		
		private System.Nullable<uint> _buy_num = null;
		public uint buy_num 
        {
            get 
            {
            	return this._buy_num.Value;
            }
            set 
            {
            	this._buy_num = value;
            }
        }
		
		private System.Nullable<int> _rebate_equip_num = null;
		public System.Nullable<int> rebate_equip_num 
        {
            get 
            {
            	return this._rebate_equip_num;
            }
            set 
            {
            	this._rebate_equip_num = value;
            }
        }
		
        #endregion
	}
	
	#endregion
}
