/*
 * Defines a message class carrying two integers, cur_level and active_index, and a descriptor that
 * registers it under package "PackRing" with those fields as numbers 1 and 2. GetPBMsgInfo builds
 * that descriptor once and shares it across all instances of the class.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackRing
{
    public class C2M_RING_ACTIVE : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Starts with no value, so reading cur_level before it has been assigned makes .Value
        /// throw InvalidOperationException; active_index below behaves the same way.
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

        int? _active_index = new int?();
        public int active_index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._active_index.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._active_index = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_RING_ACTIVE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Fills the static descriptor only on the first call; every later call returns that
            // same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRing";
                gs_PBMsgInfo.strMsgName = "C2M_RING_ACTIVE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RING_ACTIVE);
                CPBFieldInfo fieldInfo;
                // Each field's number and name must match a property above, and AddFldInfoFinished
                // runs only after all fields are added.
                fieldInfo = new CPBFieldInfo(1, "cur_level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "active_index", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
            return cPBMessageInfo;
        }
    }
}
