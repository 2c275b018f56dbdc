/*
 * Holds a list of x/y float pairs, using the same lazily built CPBMessageInfo layout as the other
 * message classes. pos describes one pair as two float fields. PKM2C_LINWEI_TASK_WARP_POS
 * registers a single list field whose element layout is the pos layout, so its first GetPBMsgInfo
 * call also builds the pos layout.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLinwei
{
    public class pos : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The x and y getters read .Value, so reading a coordinate before it is set throws
        /// InvalidOperationException; setting 0 still marks it present.
        /// </summary>
        private float? _x;
        private float? _y;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public pos()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            // Built once and cached; fields 1 and 2 are both float with code 18.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33266);
                gs_PBMsgInfo.tpCreateMsg = typeof(pos);
                item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20214), false, false, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20220), false, false, null, typeof(float), 18, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Closes the two-field layout; a new coordinate field belongs above this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public float x
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._x.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._x = new float?(value);
            }
        }

        public float y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._y.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._y = new float?(value);
            }
        }
    }

    public class PKM2C_LINWEI_TASK_WARP_POS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null until assigned; the property returns and stores this reference without copying it.
        /// </summary>
        private List<pos> _warps_pos;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LINWEI_TASK_WARP_POS()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119064);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LINWEI_TASK_WARP_POS);
                // Same list-field form as ranks in PKM2C_LINWEI_TASK_FINISH: two true flags, the
                // element layout, a List<pos> type and code 21. Calling pos.GetPBMsgInfo here
                // builds the pos layout first if it is still null.
                item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(119120), true, true, pos.GetPBMsgInfo(), typeof(List<pos>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<pos> warps_pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._warps_pos;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._warps_pos = value;
            }
        }
    }
}
