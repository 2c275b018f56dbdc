/*
 * A message carrying a Hashtable, an optional error number and an int, described once by
 * GetPBMsgInfo in a static CPBMessageInfo. Unlike the byte-only messages, two getters return their
 * backing fields directly. So err_id and order_by2fc read as null when unset, while fight_capacity
 * throws.
 */
using System.Collections;
using PBBase;

namespace PackChItemBar
{    
	public class M2C_CHITEM_BAR_STRONG_ALL : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
         
		public Hashtable order_by2fc 
        {
            get { return _order_by2fc; }
            set	{ _order_by2fc = value; }
        }
        private Hashtable _order_by2fc;

       
		/// <summary>
		/// Declared as int?, so callers can test for absence; fight_capacity instead exposes int
		/// through .Value.
		/// </summary>
		public int? err_id 
        {
            get { return _err_id; }
            set	{ _err_id = value; }
        }
        private int? _err_id;
		public int fight_capacity 
        {
            get { return _fight_capacity.Value; }
            set	{ _fight_capacity = value; }
        }
        private int? _fight_capacity;

        
		public M2C_CHITEM_BAR_STRONG_ALL(){}
        
		public static CPBMessageInfo GetPBMsgInfo() 
        {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

                
				
				gs_PBMsgInfo.strPkgName 				= "PackChItemBar";    
				gs_PBMsgInfo.strMsgName 				= "M2C_CHITEM_BAR_STRONG_ALL";
				gs_PBMsgInfo.tpCreateMsg 				= typeof(M2C_CHITEM_BAR_STRONG_ALL);
				CPBFieldInfo gsls_PBFldInfo;
				
					
				// Registered with PBDT_INT32 and the fourth flag set, which no other field here
				// has; the Hashtable type itself names no key or value types.
				gsls_PBFldInfo = new CPBFieldInfo(
					1, "order_by2fc",   
					false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					true, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				// The second flag is true for err_id and order_by2fc, whose getters can return
				// null, and false for fight_capacity, whose getter uses .Value; the other messages
				// show the same split.
				gsls_PBFldInfo = new CPBFieldInfo(
					2, "err_id",   
					false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					3, "fight_capacity",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }    
}
