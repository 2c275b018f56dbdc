/*
 * Defines a message with three numbered fields: an int32 spirit_baseid (1), a nested MatchRoom (2)
 * and an int32 ch_equipid (3). Its schema is built lazily by GetPBMsgInfo and pairs each field
 * number with its name and type.
 */
using PBBase;

namespace PackMatchEgg
{
    public class B2C_MATCH_EGG_GET_RESULT : IPBData
    {
        //MatchEggResult
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The schema is built on the first call and kept in the static field, so later calls
            // return the same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_GET_RESULT);
                gs_PBMsgInfo.strMsgName = @"B2C_MATCH_EGG_GET_RESULT";
                gs_PBMsgInfo.strPkgName = @"PackMatchEgg";
                CPBFieldInfo a0 = new CPBFieldInfo(1, @"spirit_baseid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(a0);
                // The nested field reuses MatchRoom's own cached schema.
                CPBFieldInfo a1 = new CPBFieldInfo(2, @"room", false, false, MatchRoom.GetPBMsgInfo(), typeof(MatchRoom), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(a1);
                CPBFieldInfo a2 = new CPBFieldInfo(3, @"ch_equipid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(a2);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// A nullable backing field keeps "never set" distinct from zero.
        /// </summary>
        private int? _spirit_baseid;
        public int spirit_baseid
        {
            // Reading this before it is assigned throws InvalidOperationException, because the
            // nullable has no value.
            get { return _spirit_baseid.Value; }
            set { _spirit_baseid = value; }
        }
        private MatchRoom _room;
        public MatchRoom room
        {
            get { return _room; }
            set { _room = value; }
        }
        private int? _ch_equipid;
        public int ch_equipid
        {
            get { return _ch_equipid.Value; }
            set { _ch_equipid = value; }
        }
    }
}
