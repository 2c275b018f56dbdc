/*
 * Describes the PackGang message B2C_GANG_UPGRADE_LEVEL and holds its two optional unsigned 16-bit
 * values. GetPBMsgInfo lazily builds one CPBMessageInfo with field 1 now_level and field 2
 * old_level and stores it in gs_PBMsgInfo. Every later call hands back that cached object.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGang
{
    public class B2C_GANG_UPGRADE_LEVEL : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_GANG_UPGRADE_LEVEL()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.strMsgName = "B2C_GANG_UPGRADE_LEVEL";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_UPGRADE_LEVEL);
                // Field 1 is now_level even though old_level is declared first below; the field
                // number comes from this argument, not from declaration order.
                CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "now_level", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
                cpbfieldInfo = new CPBFieldInfo(2, "old_level", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
                // This is reached only after both levels are added, so the descriptor is closed
                // with two fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The value stays null until it is assigned, so a reader can tell an unset level apart
        /// from a level of 0.
        /// </summary>
        public ushort? old_level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._old_level;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._old_level = value;
            }
        }

        public ushort? now_level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._now_level;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._now_level = value;
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private ushort? _old_level;

        private ushort? _now_level;
    }
}
