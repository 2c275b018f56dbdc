/*
 * A message with six fields: a byte, four ints stored in int? backing fields, and a List<int>.
 * GetPBMsgInfo fills a static description on first use and numbers the fields 1 to 6 in
 * declaration order. The byte and int getters use .Value, so each must be assigned before it is
 * read, while the list getter returns null when unset. The cached description is shared by all
 * instances and is never rebuilt after the first call.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{    
	public class M2C_CHITEM_BAR_STRONG_BATCH : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
         
		public byte order_by 
        {
            get { return _order_by.Value; }
            set	{ _order_by = value; }
        }
        private byte? _order_by;

       
		public int strong_num 
        {
            get { return _strong_num.Value; }
            set	{ _strong_num = value; }
        }
        private int? _strong_num;

       
		/// <summary>
		/// Returned exactly as stored, with no copy, so code holding the message and code holding
		/// the list see the same elements.
		/// </summary>
		public List<int> arr_baoji_multi 
        {
            get { return _arr_baoji_multi; }
            set	{ _arr_baoji_multi = value; }
        }
        private List<int> _arr_baoji_multi;

       
		/// <summary>
		/// Set independently of now_silver; nothing in this class relates the two values.
		/// </summary>
		public int old_silver 
        {
            get { return _old_silver.Value; }
            set	{ _old_silver = value; }
        }
        private int? _old_silver;

       
		public int now_silver 
        {
            get { return _now_silver.Value; }
            set	{ _now_silver = value; }
        }
        private int? _now_silver;

       
		public int fight_capacity 
        {
            get { return _fight_capacity.Value; }
            set	{ _fight_capacity = value; }
        }
        private int? _fight_capacity;

        
		public M2C_CHITEM_BAR_STRONG_BATCH(){}
        
		public static CPBMessageInfo GetPBMsgInfo() 
        {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

                
				
				gs_PBMsgInfo.strPkgName 				= "PackChItemBar";    
				gs_PBMsgInfo.strMsgName 				= "M2C_CHITEM_BAR_STRONG_BATCH";
				gs_PBMsgInfo.tpCreateMsg 				= typeof(M2C_CHITEM_BAR_STRONG_BATCH);
				CPBFieldInfo gsls_PBFldInfo;
				
					
				gsls_PBFldInfo = new CPBFieldInfo(
					1, "order_by",   
					false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					2, "strong_num",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				// Both of the first two flags are true, as for ch_equip_ids; the declared type is
				// List<int> and the data type is PBDT_INT32.
				gsls_PBFldInfo = new CPBFieldInfo(
					3, "arr_baoji_multi",   
					true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					4, "old_silver",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					5, "now_silver",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				// Numbered 6 and registered last, so the registration order matches the property
				// order and the numbering.
				gsls_PBFldInfo = new CPBFieldInfo(
					6, "fight_capacity",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				// Closes the six-entry list; every AddFldInfo call must come before it.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }    
}
