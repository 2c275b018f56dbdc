/*
 * Declares a message with two integer fields whose layout is described once by a lazily cached
 * CPBMessageInfo. Callers get that description from GetPBMsgInfo and read or write the fields
 * through properties backed by nullable ints.
 */
namespace PackOutdoor
{
    using PBBase;

    public class C2M_OUTDOOR_DIG_TREASURE : IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable backing fields keep an unset field apart from one set to zero. Reading the
        /// property before any set throws InvalidOperationException from Value.
        /// </summary>
        private int? _ch_equip_id;
        private int? _equip_id;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Built only on the first call, registering fields 1 and 2; later calls return the
            // same cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOutdoor";
                gs_PBMsgInfo.strMsgName = "C2M_OUTDOOR_DIG_TREASURE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_OUTDOOR_DIG_TREASURE);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int ch_equip_id
        {
            get
            {
                return this._ch_equip_id.Value;
            }
            set
            {
                this._ch_equip_id = new int?(value);
                return;
            }
        }

        public int equip_id
        {
            get
            {
                return this._equip_id.Value;
            }
            set
            {
                this._equip_id = new int?(value);
                return;
            }
        }
    }
}
