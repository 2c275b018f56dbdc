/*
 * Declares a message carrying two int fields, with zhenfa_id as field 1 and sort_id as field 2,
 * plus a static descriptor built lazily by GetPBMsgInfo. The properties store into nullable
 * fields. Once created, the descriptor is cached in gs_PBMsgInfo and shared by all instances.
 */
using PBBase;

namespace PackSpirit
{
    #region Messages
    
    public class C2M_SPIRIT_TUPO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _zhenfa_id;
        /// <summary>
        /// Stays null until the sort_id setter runs, so reading sort_id before then throws
        /// InvalidOperationException from Nullable.Value.
        /// </summary>
        private int? _sort_id;
        
        #region Constructors and Destructors
        
        public C2M_SPIRIT_TUPO()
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
        
        public int sort_id
        {
            get
            {
                return this._sort_id.Value; 
            }
            
            set
            { 
                this._sort_id = value; 
            }
        }
        #endregion
        #region Methods
        
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack_spirit";
                gs_PBMsgInfo.strMsgName = "C2M_SPIRIT_TUPO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SPIRIT_TUPO);
                // Entries are added in field-number order, 1 then 2, before AddFldInfoFinished
                // closes the list. Each entry passes null in the fifth argument because neither
                // field is a nested message.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "zhenfa_id", false, false, null, typeof(int),
                        12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "sort_id", false, false, null, typeof(int),
                        12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #endregion
    }
    #endregion
}
