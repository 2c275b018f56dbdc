/*
 * Describes the client scene chat message, which holds text content, an item prohibit flag and a
 * voice id. On its first request, GetPBMsgInfo builds a cached descriptor that maps field numbers
 * 1 to 3 onto these properties in declaration order for the PBBase layer.
 */
#pragma warning disable 1591

namespace PackChat
{
    #region Protocol

    ///<summary>
    ///聊天室场景聊天（C2PKB_CHAT_SCENE） 
    ///</summary>
    public class C2PKB_CHAT_SCENE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private string _chat_content;
        /// <summary>
        /// This flag is exposed as Nullable&lt;bool&gt; rather than unwrapped with .Value, so a
        /// caller reads null instead of getting an exception when it was never set.
        /// </summary>
        private System.Nullable<bool> _bItemProhibit;
        private string _voice_id;
        public string chat_content
        {
            get { return _chat_content ; }
            set { _chat_content = value; }
        }
        public System.Nullable<bool> bItemProhibit
        {
            get { return _bItemProhibit ; }
            set { _bItemProhibit = value; }
        }
        public string voice_id
        {
            get { return _voice_id ; }
            set { _voice_id = value; }
        }
        public C2PKB_CHAT_SCENE()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Once the descriptor is stored, later calls skip this block and return it unchanged,
            // so the fields are not added again.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fieldInfo = null;
                
                gs_PBMsgInfo.strPkgName = "PackChat";
                gs_PBMsgInfo.strMsgName = "C2PKB_CHAT_SCENE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_CHAT_SCENE);
                fieldInfo = new PBBase.CPBFieldInfo(1, "chat_content", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // bItemProhibit and voice_id pass true as the third argument, where chat_content
                // passes false.
                fieldInfo = new PBBase.CPBFieldInfo(2, "bItemProhibit", false, true, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(3, "voice_id", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    #endregion
}
#pragma warning restore 1591
