/*
 * Declares a message type with two int fields, zhenfa_id and ch_equip_id, and a static descriptor
 * that lists them under package "Pack_spirit". Values set through the properties are stored in
 * nullable backing fields. GetPBMsgInfo builds the shared descriptor on its first call and returns
 * that same instance on every later call.
 */
using PBBase;

namespace PackSpirit
{
    #region Messages
    
    public class C2M_SPIRIT_EAT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable so that an unassigned value stays null; the zhenfa_id getter reads .Value, so
        /// it throws InvalidOperationException if read before any assignment.
        /// </summary>
        private int? _zhenfa_id;
        private int? _ch_equip_id;
        
        #region Constructors and Destructors
        
        public C2M_SPIRIT_EAT()
        {
        }
        #endregion
        #region Properties
        
        public int zhenfa_id
        {
            get
            {
                return this._zhenfa_id.Value; 
            }
            
            set
            { 
                this._zhenfa_id = value; 
            }
        }
        
        public int ch_equip_id
        {
            get
            {
                return this._ch_equip_id.Value; 
            }
            
            set
            { 
                this._ch_equip_id = value; 
            }
        }
        #endregion
        #region Methods
        
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Builds the descriptor only on the first call and caches it in gs_PBMsgInfo, so every
            // instance of this message shares whatever is registered here.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack_spirit";
                gs_PBMsgInfo.strMsgName = "C2M_SPIRIT_EAT";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SPIRIT_EAT);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "zhenfa_id", false, false, null, typeof(int),
                        12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int),
                        12, false, false));
                // Called after the last AddFldInfo, so both field entries are registered before
                // the descriptor is finished and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #endregion
    }
    #endregion
}
