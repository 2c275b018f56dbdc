/*
 * Defines the reply to joining the charm activity with three fields: status as uint8 at tag 1,
 * voicekey as string at tag 2 and voicechangetime as int32 at tag 3. GetPBMsgInfo fills in the
 * descriptor once, caches it in a static field and returns that same object on every later call.
 */
using PBBase;
using PackTeam;
namespace PackPkCharm
{
    // PKMSGID_JOIN_CHARM_ACTIVITY
    public class PKB2C_JOIN_CHARM_ACTIVITY : IPBData
    {
        #region common

        private static CPBMessageInfo gs_PBMsgInfo;
        public PKB2C_JOIN_CHARM_ACTIVITY()
        {
        }
        
        //静态获取消息名称
        public static CPBMessageInfo GetPBMsgInfo()
        { 
            if(gs_PBMsgInfo == null) 
            { 
                gs_PBMsgInfo = new CPBMessageInfo(); 
                gs_PBMsgInfo.strMsgName = "PKB2C_JOIN_CHARM_ACTIVITY"; 
                gs_PBMsgInfo.strPkgName = "PackPkCharm"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_JOIN_CHARM_ACTIVITY);

                CPBFieldInfo pbFldInfo = null;
                // status is declared as PBDT_UINT8 and stored as a C# byte, so it can only hold
                // values from 0 to 255.
                pbFldInfo = new CPBFieldInfo(1, "status", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(2, "voicekey", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(3, "voicechangetime", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            } 
            return gs_PBMsgInfo;
        } 
        
        #endregion
		
		// 加入成功或失败：0成功 1失败
        byte? _status = default(byte?);
        public byte status
        {
            // Reading status or voicechangetime before it is assigned throws, because their
            // getters call Value on an unset nullable. voicekey, by contrast, simply reads as
            // null.
            get { return this._status.Value; }
            set { this._status = value; }
        }
		// 加密key值 
        string _voicekey = default(string);
        public string voicekey
        {
            get { return this._voicekey; }
            set { this._voicekey = value; }
        }
		// 声音切换结束的时间点
        int? _voicechangetime = default(int?);
        public int voicechangetime
        {
            get { return this._voicechangetime.Value; }
            set { this._voicechangetime = value; }
        }
    }
}
