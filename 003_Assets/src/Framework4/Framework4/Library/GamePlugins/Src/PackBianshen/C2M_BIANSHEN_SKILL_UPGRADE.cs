/*
 * Describes a two-field message in PackBianshen. GetPBMsgInfo builds a CPBMessageInfo once,
 * holding its names, the type to create, and the int32 fields 1 suit_id and 2 pos, then caches it
 * in a static field for all instances. Values sit in private Nullable<int> fields that start null,
 * behind properties that expose a plain int.
 */
using System;
using PBBase;

namespace PackBianshen
{
    public class C2M_BIANSHEN_SKILL_UPGRADE : PBBase.IPBData
    {
        public C2M_BIANSHEN_SKILL_UPGRADE()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the metadata; every later call skips this block and
            // returns the cached object.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackBianshen";
                gs_PBMsgInfo.strMsgName = "C2M_BIANSHEN_SKILL_UPGRADE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BIANSHEN_SKILL_UPGRADE);
            
                
                
                CPBFieldInfo PBField;
                
                PBField = new CPBFieldInfo(1, "suit_id", false, false, 
                                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
                                    false, false);
                gs_PBMsgInfo.AddFldInfo(PBField);
                
                PBField = new CPBFieldInfo(2, "pos", false, false, 
                                    null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
                                    false, false);
                gs_PBMsgInfo.AddFldInfo(PBField);
                
                
                // Called after both AddFldInfo calls, so the field list is complete first.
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
                // Throws InvalidOperationException if suit_id was never set; pos behaves the same
                // way.
                return _suit_id.Value;
            }
        }
        
        private System.Nullable<System.Int32> _pos = null;
        public System.Int32 pos {
            set { 
				_pos = value;
			}
            get {
                return _pos.Value;
            }
        }
    }
}
