/*
 * Describes HONGBAO_ITEM in package PackChatHongBao, an entry with a string nick, an int gold_num,
 * a bool is_max_num and a ulong gcid, numbered 1 to 4. B2C_OPEN_HONGBAO pulls in this descriptor
 * through HONGBAO_ITEM.GetPBMsgInfo for its items list, so the first such call builds it here and
 * later calls reuse it. Value-type fields are held as nullables, so a field that was never set can
 * be told apart from 0 or false.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChatHongBao
{
    public class HONGBAO_ITEM : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        
        private string _nick;
        
        private int? _gold_num;
        
        /// <summary>
        /// A bool? so that false set on purpose differs from never set. The getter throws in the
        /// never-set case.
        /// </summary>
        private bool? _is_max_num;
        
        /// <summary>
        /// Unsigned 64-bit, matching PBDT_UINT64 in the descriptor.
        /// </summary>
        private ulong? _gcid;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HONGBAO_ITEM()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChatHongBao";
                gs_PBMsgInfo.strMsgName = "HONGBAO_ITEM";
                gs_PBMsgInfo.tpCreateMsg = typeof(HONGBAO_ITEM);
                fieldInfo = new CPBFieldInfo(1, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "gold_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // The bool field uses PBDT_BOOL. Its CLR type is plain bool, not bool?, even
                // though the backing field is nullable.
                fieldInfo = new CPBFieldInfo(3, "is_max_num", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // gcid is declared as ulong with PBDT_UINT64. Changing either one alone would make
                // the descriptor disagree with the property.
                fieldInfo = new CPBFieldInfo(4, "gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public string nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._nick = value;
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
                this._gold_num = new int?(value);
            }
        }
        
        public bool is_max_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws while _is_max_num is null.
                return this._is_max_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_max_num = new bool?(value);
            }
        }
        
        public ulong gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Follows the same rule as the other value getters: it throws until gcid has been
                // assigned.
                return this._gcid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gcid = new ulong?(value);
            }
        }
        
    }
}
