/*
 * Describes the C2B_SHARE_HONGBAO message in package PackChatHongBao, which has four fields:
 * chat_type, gold_num and hongbao_num as ints numbered 1 to 3, and chat_content as a string
 * numbered 4. GetPBMsgInfo fills the static descriptor once, adding the fields in number order
 * before calling AddFldInfoFinished. The int properties store into nullable fields whose getters
 * throw until a value is set, while chat_content simply returns null until set.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChatHongBao
{
    public class C2B_SHARE_HONGBAO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        
        private int? _chat_type;
        
        private int? _gold_num;
        
        private int? _hongbao_num;
        
        /// <summary>
        /// A plain reference field with no presence wrapper, since null is already its unset state.
        /// </summary>
        private string _chat_content;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_SHARE_HONGBAO()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            // Fills gs_PBMsgInfo on first use. Every later call returns the same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChatHongBao";
                gs_PBMsgInfo.strMsgName = "C2B_SHARE_HONGBAO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHARE_HONGBAO);
                fieldInfo = new CPBFieldInfo(1, "chat_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "gold_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, "hongbao_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // The only string field. It uses typeof(string) with PBDT_STRING and has no nested
                // descriptor.
                fieldInfo = new CPBFieldInfo(4, "chat_content", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int chat_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading chat_type before any assignment throws, because .Value on a null int?
                // throws InvalidOperationException.
                return this._chat_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._chat_type = new int?(value);
            }
        }
        
        public int gold_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gold_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any int is accepted; no range check on the gold amount is made here.
                this._gold_num = new int?(value);
            }
        }
        
        public int hongbao_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hongbao_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hongbao_num = new int?(value);
            }
        }
        
        public string chat_content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when chat_content was never assigned.
                return this._chat_content;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._chat_content = value;
            }
        }
        
    }
}
