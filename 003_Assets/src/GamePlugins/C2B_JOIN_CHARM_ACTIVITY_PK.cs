/*
 * Describes a one-field message that carries the voicekey string, registered under tag 1 as a
 * string. The descriptor is built on the first GetPBMsgInfo call and stored in a static field, so
 * every later call returns that same instance.
 */
using PBBase;
using PackTeam;
namespace PackPkCharm
{
    // PKMSGID_JOIN_CHARM_ACTIVITY
    public class C2B_JOIN_CHARM_ACTIVITY_PK : IPBData
    {
        #region common

        private static CPBMessageInfo gs_PBMsgInfo;
        public C2B_JOIN_CHARM_ACTIVITY_PK()
        {
        }
        
        //静态获取消息名称
        public static CPBMessageInfo GetPBMsgInfo()
        { 
            // Only the first call gets past this check. It fills in the names and records this
            // class as tpCreateMsg.
            if(gs_PBMsgInfo == null) 
            { 
                gs_PBMsgInfo = new CPBMessageInfo(); 
                gs_PBMsgInfo.strMsgName = "C2B_JOIN_CHARM_ACTIVITY"; 
                gs_PBMsgInfo.strPkgName = "PackPkCharm"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_JOIN_CHARM_ACTIVITY_PK);

                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "voicekey", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            } 
            return gs_PBMsgInfo;
        } 
        
        #endregion
		
		// 加密key值 
        string _voicekey = default(string);
        /// <summary>
        /// The backing string starts as null, so a voicekey that was never set reads as null rather
        /// than as an empty string.
        /// </summary>
        public string voicekey
        {
            get { return this._voicekey; }
            set { this._voicekey = value; }
        }
    }
}
