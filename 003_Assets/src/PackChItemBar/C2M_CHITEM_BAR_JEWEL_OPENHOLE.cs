/*
 * A message with three byte fields, each kept in a byte? backing field so that an unset field can
 * be told apart from zero. GetPBMsgInfo builds a static description once and then reuses it. The
 * description gives the package name, the message name and the runtime type, and then registers
 * each field in order, followed by a closing call.
 */
using PBBase;

namespace PackChItemBar
{    
	public class C2M_CHITEM_BAR_JEWEL_OPENHOLE : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance and filled lazily by GetPBMsgInfo; it stays null until the
        /// first call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
         
		/// <summary>
		/// The getter takes .Value of a byte?, so reading the field before any assignment throws
		/// InvalidOperationException.
		/// </summary>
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

       
		public byte open_hole_pos 
        {
            get { return _open_hole_pos.Value; }
            set	{ _open_hole_pos = value; }
        }
        private byte? _open_hole_pos;

        
		public C2M_CHITEM_BAR_JEWEL_OPENHOLE(){}
        
		public static CPBMessageInfo GetPBMsgInfo() 
        {
			// The null check makes the build run once; later calls return the cached object
			// unchanged.
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

                
				
				gs_PBMsgInfo.strPkgName 				= "PackChItemBar";    
				gs_PBMsgInfo.strMsgName 				= "C2M_CHITEM_BAR_JEWEL_OPENHOLE";
				gs_PBMsgInfo.tpCreateMsg 				= typeof(C2M_CHITEM_BAR_JEWEL_OPENHOLE);
				CPBFieldInfo gsls_PBFldInfo;
				
					
				// Each entry passes the field number, the property name as a string, flags, the
				// declared C# type and a PBMSG_DATATYPE; byte pairs with PBDT_UINT8.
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
				
				gsls_PBFldInfo = new CPBFieldInfo(
					3, "open_hole_pos",   
					false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }    
}
