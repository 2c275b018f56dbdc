namespace PackScenario {
    public class TimerInfo : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<byte> _id;
        private System.Nullable<ulong> _time_start;
        private System.Nullable<ulong> _time_end;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = StringTable.Get(156154);
                gs_PBMsgInfo.strMsgName = StringTable.Get(156710);
                gs_PBMsgInfo.tpCreateMsg = typeof(TimerInfo);
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, StringTable.Get(13122), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(2, StringTable.Get(156732), false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(3, StringTable.Get(156756), false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(field);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte id {
            get { return _id.Value; }
            set { _id = new System.Nullable<byte>(value); }
        }

        public ulong time_start {
            get { return _time_start.Value; }
            set { _time_start = new System.Nullable<ulong>(value); }
        }

        public ulong time_end {
            get { return _time_end.Value; }
            set { _time_end = new System.Nullable<ulong>(value); }
        }
    }
}
