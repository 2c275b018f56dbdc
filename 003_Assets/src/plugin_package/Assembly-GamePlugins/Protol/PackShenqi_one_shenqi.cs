/*
 * Describes one entry with four Int32 fields and a list of xilian records, registered under tags
 * 1, 2, 3, 5 and 6. ns_pos and rongtie are exposed as Int32 and throw when unset. equip_id and
 * last_num are exposed as Int32? and return null instead. The table is built once and pulls in
 * xilian's description for tag 3. believe_shenqi uses this table for its list elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using PBBase;

namespace PackShenqi
{
    public class one_shenqi : PBBase.IPBData
    {
        #region 协议描述
        private static CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public one_shenqi()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = ((hz)hz.ib7rudf((Int32)(-330197335))).p57jbjf((Int32)(-331263780), (Int32)(-329397200));
                gs_PBMsgInfo.strPkgName = ((hz)hz.ib7rudf((Int32)(-330197335))).p57jbjf((Int32)(-331263720), (Int32)(-331008168));
                gs_PBMsgInfo.tpCreateMsg = typeof(one_shenqi);
                CPBFieldInfo theFldInfo;
                // ns_pos at tag 1 has both flags false, matching its non-nullable Int32 property.
                theFldInfo = new CPBFieldInfo((Int32)1, "ns_pos", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // The second flag is true for tags 2, 3 and 6, which are exactly the fields
                // exposed as Int32? or as a list. Tags 1 and 5 keep it false.
                theFldInfo = new CPBFieldInfo((Int32)2, "equip_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // Calling xilian.GetPBMsgInfo here builds and caches xilian's table if it does not
                // exist yet. The first flag is true only for this list field.
                theFldInfo = new CPBFieldInfo((Int32)3, "xilians", true, true, xilian.GetPBMsgInfo(), typeof(List<xilian>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // The tags jump from 3 to 5, and nothing is registered with tag 4.
                theFldInfo = new CPBFieldInfo((Int32)5, "rongtie", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                theFldInfo = new CPBFieldInfo((Int32)6, "last_num", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // Must run after the last field, tag 6, is added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        private Int32? _ns_pos;
        public Int32 ns_pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if ns_pos was never assigned.
                return _ns_pos.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ns_pos = value;
            }
        }

        private Int32? _equip_id;
        /// <summary>
        /// Exposed as Int32?, so an absent equip_id reads as null rather than throwing.
        /// </summary>
        public Int32? equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _equip_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _equip_id = value;
            }
        }

        private List<xilian> _xilians;
        public List<xilian> xilians
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored list reference itself, which is null until assigned.
                return _xilians;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xilians = value;
            }
        }

        private Int32? _rongtie;
        public Int32 rongtie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same rule as ns_pos: reading before assignment throws InvalidOperationException.
                return _rongtie.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rongtie = value;
            }
        }

        private Int32? _last_num;
        /// <summary>
        /// Nullable like equip_id, so callers should check HasValue before using last_num.
        /// </summary>
        public Int32? last_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _last_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _last_num = value;
            }
        }
    }
}
