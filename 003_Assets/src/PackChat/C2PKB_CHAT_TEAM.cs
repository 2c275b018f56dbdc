/*
 * Describes the client chat message for the current channel, which holds content, a VIP level, an
 * item prohibit flag, a voice actor id, a language id and a list of language parameters.
 * GetPBMsgInfo creates the descriptor on its first call and registers the six fields, numbered 1
 * to 6 in property order. It then closes the descriptor with AddFldInfoFinished and caches it in a
 * static field that all instances share.
 */
#pragma warning disable 1591

namespace PackChat
{
    #region Protocol

    ///<summary>
    ///聊天室当前频道聊天（C2PKB_CHAT_TEAM） 
    ///</summary>
    public class C2PKB_CHAT_TEAM : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        private string _chat_content;
        /// <summary>
        /// Stays null until vip is assigned, and the vip getter reads .Value, so reading vip before
        /// setting it throws InvalidOperationException.
        /// </summary>
        private System.Nullable<uint> _vip;
        private System.Nullable<bool> _bItemProhibit;
        private string _voice_id;
        private string _langid;
        /// <summary>
        /// The setter stores the given list reference and the getter returns that same reference,
        /// so changes a caller makes to the list show up here; it stays null unless a list is
        /// assigned.
        /// </summary>
        private System.Collections.Generic.List<string> _langparams;
        /// <summary>
        /// 聊天的消息内容
        /// </summary>
        public string chat_content
        {
            get { return _chat_content ; }
            set { _chat_content = value; }
        }
        /// <summary>
        /// VIP 等级
        /// </summary>
        public uint vip
        {
            get { return _vip.Value ; }
            set { _vip = value; }
        }
        /// <summary>
        /// 是否为违禁物品屏蔽
        /// </summary>
        public System.Nullable<bool> bItemProhibit
        {
            get { return _bItemProhibit ; }
            set { _bItemProhibit = value; }
        }
        /// <summary>
        /// 声优 id
        /// </summary>
        public string voice_id
        {
            get { return _voice_id ; }
            set { _voice_id = value; }
        }
        /// <summary>
        /// 接收聊天语言id
        /// </summary>
        public string langid
        {
            get { return _langid ; }
            set { _langid = value; }
        }
        /// <summary>
        /// 聊天消息参数
        /// </summary>
        public System.Collections.Generic.List<string> langparams
        {
            get { return _langparams ; }
            set { _langparams = value; }
        }
        /// <summary>
        /// The constructor leaves every field unset, so vip must be assigned before it is read, and
        /// langparams must be assigned before items are added to it.
        /// </summary>
        public C2PKB_CHAT_TEAM()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PBBase.CPBFieldInfo fieldInfo = null;
                
                gs_PBMsgInfo.strPkgName = "PackChat";
                gs_PBMsgInfo.strMsgName = "C2PKB_CHAT_TEAM";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_CHAT_TEAM);
                fieldInfo = new PBBase.CPBFieldInfo(1, "chat_content", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(2, "vip", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(3, "bItemProhibit", false, true, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(4, "voice_id", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new PBBase.CPBFieldInfo(5, "langid", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // langparams is the only entry here whose second argument is true, and its type is
                // given as List<string>, matching the list property it describes.
                fieldInfo = new PBBase.CPBFieldInfo(6, "langparams", true, true, null, typeof(System.Collections.Generic.List<string>), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    #endregion
}
#pragma warning restore 1591
