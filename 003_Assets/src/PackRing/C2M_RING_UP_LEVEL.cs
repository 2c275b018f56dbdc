/*
 * Defines a message class that holds one integer, cur_level, and a descriptor that registers it
 * under package "PackRing" as field number 1. GetPBMsgInfo builds that descriptor on its first
 * call and then returns the same object.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackRing
{
    public class C2M_RING_UP_LEVEL : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Has no value initially; if cur_level is read before any assignment, .Value throws
        /// InvalidOperationException.
        /// </summary>
        int? _cur_level = new int?();
        public int cur_level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cur_level.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cur_level = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_RING_UP_LEVEL()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Sets up the descriptor only while it is still null, so every call after the first
            // reuses it.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRing";
                gs_PBMsgInfo.strMsgName = "C2M_RING_UP_LEVEL";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RING_UP_LEVEL);
                CPBFieldInfo fieldInfo;
                // Register all fields before AddFldInfoFinished closes the field list.
                fieldInfo = new CPBFieldInfo(1, "cur_level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }
    }
}
