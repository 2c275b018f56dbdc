/*
 * Describes one board entry with three fields, id, nick and content, numbered 1 to 3 in the order
 * they are added. The reply messages that embed MessageTree share this descriptor, which is built
 * once and cached on the first request.
 */
using PBBase;

namespace PackMessageTree
{
    public class MessageTree : IPBData
    {
        //留言内容
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(MessageTree);
                gs_PBMsgInfo.strMsgName = @"MessageTree";
                gs_PBMsgInfo.strPkgName = @"PackMessageTree";
                CPBFieldInfo a0 = new CPBFieldInfo(1, @"id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(a0);
                CPBFieldInfo a1 = new CPBFieldInfo(2, @"nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(a1);
                CPBFieldInfo a2 = new CPBFieldInfo(3, @"content", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(a2);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Stays null until the setter runs, so reading id before it is assigned throws
        /// InvalidOperationException instead of returning 0.
        /// </summary>
        private int? _id;
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }
        /// <summary>
        /// nick and content use plain string fields, so unlike id they read back as null when
        /// unset.
        /// </summary>
        private string _nick;
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }
        private string _content;
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
    }
}
