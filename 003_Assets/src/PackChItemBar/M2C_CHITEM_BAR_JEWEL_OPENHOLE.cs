/*
 * A message with two byte fields that GetPBMsgInfo registers once, as numbers 2 and 3, in a static
 * description. Each getter reads its byte? backing field through .Value, so a field that was never
 * assigned throws when read.
 */
using PBBase;

namespace PackChItemBar
{    
	public class M2C_CHITEM_BAR_JEWEL_OPENHOLE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
         
		public byte order_by 
        {
            get { return _order_by.Value; }
            set	{ _order_by = value; }
        }
        private byte? _order_by;

       
		public byte embed_pos 
        {
            get { return _embed_pos.Value; }
            set	{ _embed_pos = value; }
        }
        private byte? _embed_pos;

        
		public M2C_CHITEM_BAR_JEWEL_OPENHOLE(){}
        
		public static CPBMessageInfo GetPBMsgInfo() 
        {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

                
				
				gs_PBMsgInfo.strPkgName 				= "PackChItemBar";    
				gs_PBMsgInfo.strMsgName 				= "M2C_CHITEM_BAR_JEWEL_OPENHOLE";
				gs_PBMsgInfo.tpCreateMsg 				= typeof(M2C_CHITEM_BAR_JEWEL_OPENHOLE);
				CPBFieldInfo gsls_PBFldInfo;
				
					
				// Field numbers are given explicitly and begin at 2 here, so they are not
				// positions in the list.
				gsls_PBFldInfo = new CPBFieldInfo(
					2, "order_by",   
					false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					3, "embed_pos",   
					false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				// Closes the field list; both AddFldInfo calls come before it.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }    
}
