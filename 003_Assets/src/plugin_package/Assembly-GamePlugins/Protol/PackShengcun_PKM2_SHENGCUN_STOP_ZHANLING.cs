/*
 * Describes a message holding one Int32 id at tag 1. Its field table is created on the first
 * GetPBMsgInfo call and reused from a static field afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using PBBase;

namespace PackShengcun
{
    public class C2PKM_SHENGCUN_STOP_ZHANLING : PBBase.IPBData
    {
        #region 协议描述
        private static CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKM_SHENGCUN_STOP_ZHANLING()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo()
        {
            // After the first build, this check skips straight to the return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = ((hz)hz.ib7rudf((Int32)(-498773466))).p57jbjf((Int32)(-500310364), (Int32)(-500071296));
                gs_PBMsgInfo.strPkgName = ((hz)hz.ib7rudf((Int32)(-498773466))).p57jbjf((Int32)(-500310424), (Int32)(-500987544));
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_SHENGCUN_STOP_ZHANLING);
                CPBFieldInfo theFldInfo;
                // Tag 1 maps to id as a plain Int32, with no nested message.
                theFldInfo = new CPBFieldInfo((Int32)1, "id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // AddFldInfoFinished follows the only AddFldInfo call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        /// <summary>
        /// The backing field is null until id is written.
        /// </summary>
        private Int32? _id;
        public Int32 id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if the value was never set.
                return _id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _id = value;
            }
        }
    }
}
