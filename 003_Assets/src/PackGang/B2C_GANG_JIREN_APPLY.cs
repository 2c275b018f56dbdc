/*
 * Describes the PackGang message B2C_GANG_JIREN_APPLY to the PBBase layer and holds its two
 * values. GetPBMsgInfo builds a CPBMessageInfo on its first call, registers field 1 oldleader_nick
 * as a string and field 2 newleader_cid as an int, and stores it in gs_PBMsgInfo. Later calls
 * return that same cached object.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGang
{
    public class B2C_GANG_JIREN_APPLY : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_GANG_JIREN_APPLY()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.strMsgName = "B2C_GANG_JIREN_APPLY";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_JIREN_APPLY);
                // Each name string here is spelled exactly like the public property of the same
                // name below.
                CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "oldleader_nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
                cpbfieldInfo = new CPBFieldInfo(2, "newleader_cid", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
                // This is called only after both AddFldInfo calls, so it runs once the full
                // two-field list is registered.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public string oldleader_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._oldleader_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._oldleader_nick = value;
            }
        }

        public int newleader_cid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading before any value has been set throws InvalidOperationException, because
                // the nullable backing field is still empty.
                return this._newleader_cid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Wrapping the value keeps the backing field nullable, even though the property
                // exposes a plain int.
                this._newleader_cid = new int?(value);
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private string _oldleader_nick;

        private int? _newleader_cid;
    }
}
