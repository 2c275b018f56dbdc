/*
 * Declares a message type with no fields of its own; GetPBMsgInfo creates its descriptor once,
 * naming package "Pack_spirit" and the type to create, then calls AddFldInfoFinished straight away
 * because no field entries are added.
 */
using PBBase;

namespace PackSpirit
{
    #region Messages
    
    public class C2M_SPIRIT_GET_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        
        #region Constructors and Destructors
        
        public C2M_SPIRIT_GET_INFO()
        {
        }
        
        #endregion
        #region Methods
        
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "Pack_spirit";
                gs_PBMsgInfo.strMsgName = "C2M_SPIRIT_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SPIRIT_GET_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #endregion
    }
    #endregion
}
