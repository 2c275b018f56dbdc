/*
 * Describes a one-field message in PackBianshen. GetPBMsgInfo builds a CPBMessageInfo once with
 * the int32 field 1, suit_id, and caches it statically. The property keeps its value in a
 * Nullable<int> that starts null.
 */
using System;
using PBBase;

namespace PackBianshen
{
    public class M2C_BIANSHEN_SUIT_USE : PBBase.IPBData
    {
        public M2C_BIANSHEN_SUIT_USE()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the metadata; later calls reuse the cached object.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackBianshen";
                gs_PBMsgInfo.strMsgName = "M2C_BIANSHEN_SUIT_USE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BIANSHEN_SUIT_USE);
            
                
                
                CPBFieldInfo PBField;
                
                PBField = new CPBFieldInfo(1, "suit_id", false, false, 
                                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
                                    false, false);
                gs_PBMsgInfo.AddFldInfo(PBField);
                
                
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        
        private System.Nullable<System.Int32> _suit_id = null;
        public System.Int32 suit_id {
            set { 
				_suit_id = value;
			}
            get {
                // Throws InvalidOperationException when suit_id is read before being set.
                return _suit_id.Value;
            }
        }
    }
}
