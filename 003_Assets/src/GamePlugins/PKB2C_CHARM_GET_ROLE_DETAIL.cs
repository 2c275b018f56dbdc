/*
 * Defines the reply to the role detail request with four fields: unique_key (tag 1, string),
 * appear (tag 2, a nested PackTeam.appear_base message), voicekey (tag 3, string) and details (tag
 * 4, a list of CharmRecord). GetPBMsgInfo builds and caches the descriptor on first use. Building
 * it also calls GetPBMsgInfo on appear_base and CharmRecord, so their descriptors exist before
 * this one is finished.
 */
using PBBase;
using PackTeam;
using System.Collections.Generic;
namespace PackPkCharm
{
    // PKMSGID_CHARM_GET_ROLE_DETAIL
    public class PKB2C_CHARM_GET_ROLE_DETAIL : IPBData
    {
        #region common

        private static CPBMessageInfo gs_PBMsgInfo;
        public PKB2C_CHARM_GET_ROLE_DETAIL()
        {
        }
        
        //静态获取消息名称
        public static CPBMessageInfo GetPBMsgInfo()
        { 
            if(gs_PBMsgInfo == null) 
            { 
                gs_PBMsgInfo = new CPBMessageInfo(); 
                gs_PBMsgInfo.strMsgName = "PKB2C_CHARM_GET_ROLE_DETAIL"; 
                gs_PBMsgInfo.strPkgName = "PackPkCharm"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_CHARM_GET_ROLE_DETAIL);

                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(2, "appear", false, false, PackTeam.appear_base.GetPBMsgInfo(), typeof(PackTeam.appear_base), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // The second flag is true here, which matches the comment that calls voicekey
                // optional. The voicekey fields in the join activity messages pass false for it.
                pbFldInfo = new CPBFieldInfo(3, "voicekey", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // details is the only field in this message with the first flag set, and it is the
                // only one typed as a List.
                pbFldInfo = new CPBFieldInfo(4, "details", true, true, CharmRecord.GetPBMsgInfo(), typeof(List<CharmRecord>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            } 
            return gs_PBMsgInfo;
        } 
        
        #endregion
		
        string _unique_key = default(string);
        public string unique_key
        {
            get { return this._unique_key; }
            set { this._unique_key = value; }
        }
        /// <summary>
        /// appear and details start as new objects rather than null, so a fresh instance can be
        /// read or added to without a null check. Their setters can still replace them with any
        /// value, null included.
        /// </summary>
        PackTeam.appear_base _appear = new PackTeam.appear_base();
        public PackTeam.appear_base appear
        {
            get { return this._appear; }
            set { this._appear = value; }
        }
		//可选字段，enddress用这个key加密
        string _voicekey = default(string);
        public string voicekey
        {
            get { return this._voicekey; }
            set { this._voicekey = value; }
        }
        List<CharmRecord> _details = new List<CharmRecord>();
        public List<CharmRecord> details
        {
            get { return this._details; }
            set { this._details = value; }
        }
    }
}
