/*
 * Describes the C2B_OPEN_HONGBAO message in package PackChatHongBao, which carries a single int
 * field 1 named id. GetPBMsgInfo builds its static descriptor on the first call and returns the
 * same object after that.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChatHongBao
{
    public class C2B_OPEN_HONGBAO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        
        private int? _id;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_OPEN_HONGBAO()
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
                gs_PBMsgInfo.strMsgName = "C2B_OPEN_HONGBAO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPEN_HONGBAO);
                fieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if id has not been set, since _id starts as
                // null.
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting 0 still counts as set, because the value is wrapped in int?.
                this._id = new int?(value);
            }
        }
        
    }
}
