/*
 * Describes a message whose only field is a list of CHAT_PERSON entries, and supplies its
 * metadata. GetPBMsgInfo builds the shared descriptor on first use and returns that same instance
 * afterwards; the members property stores and returns the list reference.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChat
{
    public class B2C_CHAT_BEAST_TEAM_MSGS : IPBData
    {
        /// <summary>
        /// Shared by all instances and null until the first GetPBMsgInfo call fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        
        private List<CHAT_PERSON> _members;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_CHAT_BEAST_TEAM_MSGS()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChat";
                gs_PBMsgInfo.strMsgName = "B2C_CHAT_BEAST_TEAM_MSGS";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHAT_BEAST_TEAM_MSGS);
                // Declares field number 1, "members", as a List<CHAT_PERSON> of message-type
                // elements, using CHAT_PERSON's own descriptor for each element.
                fieldInfo = new CPBFieldInfo(1, "members", true, true, CHAT_PERSON.GetPBMsgInfo(), typeof(List<CHAT_PERSON>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Called only after every field has been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public List<CHAT_PERSON> members
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._members;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the reference as given, so null is accepted.
                this._members = value;
            }
        }
        
    }
}
