/*
 * A message with two byte fields and a list of ints, described by a static CPBMessageInfo that
 * GetPBMsgInfo builds on first use and then returns on every later call. The byte getters throw if
 * read before they are assigned, while ch_equip_ids reads as null. The fields are numbered 1 to 3
 * in declaration order.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{    
	public class M2C_CHITEM_BAR_STRONG_DRAGON : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
         
		public byte item_type 
        {
            get { return _item_type.Value; }
            set	{ _item_type = value; }
        }
        private byte? _item_type;

       
		public byte order_by 
        {
            get { return _order_by.Value; }
            set	{ _order_by = value; }
        }
        private byte? _order_by;

       
		/// <summary>
		/// The setter stores the reference it is given, so the message holds the caller's list, not
		/// a copy.
		/// </summary>
		public List<int> ch_equip_ids 
        {
            get { return _ch_equip_ids; }
            set	{ _ch_equip_ids = value; }
        }
        private List<int> _ch_equip_ids;

        
		public M2C_CHITEM_BAR_STRONG_DRAGON(){}
        
		public static CPBMessageInfo GetPBMsgInfo() 
        {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

                
				
				gs_PBMsgInfo.strPkgName 				= "PackChItemBar";    
				gs_PBMsgInfo.strMsgName 				= "M2C_CHITEM_BAR_STRONG_DRAGON";
				gs_PBMsgInfo.tpCreateMsg 				= typeof(M2C_CHITEM_BAR_STRONG_DRAGON);
				CPBFieldInfo gsls_PBFldInfo;
				
					
				gsls_PBFldInfo = new CPBFieldInfo(
					1, "item_type",   
					false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					2, "order_by",   
					false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				// Registered with the same flags as arr_baoji_multi: both of the first two flags
				// true, List<int> as the type and PBDT_INT32 as the data type.
				gsls_PBFldInfo = new CPBFieldInfo(
					3, "ch_equip_ids",   
					true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				// After this call, the cached description covers field numbers 1 to 3.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }    
}
