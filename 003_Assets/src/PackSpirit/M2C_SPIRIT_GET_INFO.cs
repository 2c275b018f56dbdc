/*
 * Declares a message whose single field, spirit of type Spirit, is field 1 of its descriptor.
 * GetPBMsgInfo builds that descriptor once, and in doing so fetches Spirit's own descriptor
 * through Spirit.GetPBMsgInfo for the nested entry.
 */
using PBBase;

namespace PackSpirit
{
    #region Messages
    
    public class M2C_SPIRIT_GET_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Holds a reference, so the spirit property returns null when nothing has been assigned,
        /// rather than throwing like a nullable int getter.
        /// </summary>
        private Spirit _spirit;
        
        #region Constructors and Destructors
        
        public M2C_SPIRIT_GET_INFO()
        {
        }
        
        #endregion
        #region Properties
        
        public Spirit spirit
        {
            get
            {
                return this._spirit; 
            }
            
            set
            { 
                this._spirit = value; 
            }
        }
        #endregion
        #region Methods
        
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Lazy build: the first call fixes the descriptor, and every later call returns that
            // same cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack_spirit";
                gs_PBMsgInfo.strMsgName = "M2C_SPIRIT_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SPIRIT_GET_INFO);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "spirit", false, false, Spirit.GetPBMsgInfo(), typeof(Spirit),
                        21, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #endregion
    }
    #endregion
}
