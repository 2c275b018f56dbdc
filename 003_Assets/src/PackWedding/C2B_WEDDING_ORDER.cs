/*
 * Describes a message with two scalar fields: weding_id as field 1 (uint) and type as field 2
 * (int), each kept in a nullable backing field. GetPBMsgInfo registers both fields in tag order,
 * closes the list, then sets the type and names, caching the result for later calls.
 */
namespace PackWedding
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::PBBase;

    public class C2B_WEDDING_ORDER : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _weding_id;
        private int? _type;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_WEDDING_ORDER()
        {
            // Because type is set to 0 here, its getter returns 0 on a new object, while weding_id
            // gets no default.
            this.type = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                CPBFieldInfo info = new CPBFieldInfo(1, "weding_id", false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "type", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_ORDER);
                gs_PBMsgInfo.strPkgName = "PackWedding";
                gs_PBMsgInfo.strMsgName = "C2B_WEDDING_ORDER";
            }
            return gs_PBMsgInfo;
        }

        public uint weding_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading this before any assignment throws InvalidOperationException, since
                // .Value on an empty uint? has nothing to return.
                return this._weding_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._weding_id = new uint?(value);
            }
        }

        public int type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any assignment, including 0, leaves the nullable holding a value, so the getter
                // no longer throws.
                this._type = new int?(value);
            }
        }
    }
}
