/*
 * Describes a message with an Int32 believe_sort_id at tag 1 and a list of one_shenqi entries at
 * tag 2. Building its table calls one_shenqi.GetPBMsgInfo, which in turn calls
 * xilian.GetPBMsgInfo. The first request here therefore builds and caches all three descriptions,
 * and each is kept in its own static field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using PBBase;

namespace PackShenqi
{
    public class believe_shenqi : PBBase.IPBData
    {
        #region 协议描述
        private static CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public believe_shenqi()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = ((hz)hz.ib7rudf((Int32)(-330255531))).p57jbjf((Int32)(-331399584), (Int32)(-330780832));
                gs_PBMsgInfo.strPkgName = ((hz)hz.ib7rudf((Int32)(-330255531))).p57jbjf((Int32)(-331399644), (Int32)(-330189456));
                gs_PBMsgInfo.tpCreateMsg = typeof(believe_shenqi);
                CPBFieldInfo theFldInfo;
                theFldInfo = new CPBFieldInfo((Int32)1, "believe_sort_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // Tag 2 is a list of nested messages. Unlike tag 1, both flags are true, and
                // one_shenqi's description is passed, building it first if it is not yet cached.
                theFldInfo = new CPBFieldInfo((Int32)2, "shenqis", true, true, one_shenqi.GetPBMsgInfo(), typeof(List<one_shenqi>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // Closes the table once both tags are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        private Int32? _believe_sort_id;
        public Int32 believe_sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when believe_sort_id was never assigned.
                return _believe_sort_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _believe_sort_id = value;
            }
        }

        /// <summary>
        /// Null until assigned. The setter stores the given list reference, so later changes to
        /// that list show through shenqis.
        /// </summary>
        private List<one_shenqi> _shenqis;
        public List<one_shenqi> shenqis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shenqis;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shenqis = value;
            }
        }
    }
}
